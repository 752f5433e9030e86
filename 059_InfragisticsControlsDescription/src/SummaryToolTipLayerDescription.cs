/*
 * Describes a summary tooltip layer as a description object that adds a UseInterpolation flag to
 * the annotation layer description and reports its type name as "SummaryToolTipLayer". The
 * metadata class builds a map from property names to type names. It builds the map on first use,
 * starting from the annotation layer's entries, then registers it with the context under that type
 * name along with a factory for new descriptions. The module's Register passes straight through to
 * the metadata Register.
 */
using System;
using System.Collections.Generic;
using Infragistics.System.Windows.Media;
using System.ComponentModel;
using Infragistics.Controls.Annotation;
namespace Infragistics.Controls.Description
{
    [System.Runtime.CompilerServices.DontObfuscate()]
    [System.Runtime.CompilerServices.DontHide()]
    public class SummaryToolTipLayerDescription : AnnotationLayerDescription
    {
        public SummaryToolTipLayerDescription() : base() { }


        private bool _useInterpolation;

        #region UseInterpolation
        /// <summary>
        ///      Gets or sets whether or not the Summary tooltip will show interpolated data or actual data.
        /// </summary>
        [System.Runtime.CompilerServices.ClientName("useInterpolation")]
        public bool UseInterpolation
        {
            get
            {
                return this._useInterpolation;
            }
            set
            {
                this._useInterpolation = value;
                // Every set marks the property dirty by name, even when the new value equals the
                // old one.
                this.MarkDirty("UseInterpolation");
            }
        }
        #endregion //UseInterpolation            

        public override string Type
        {
            get
            {
                // This string must match the key used in Register, so that descriptions and their
                // metadata and constructor line up.
                return "SummaryToolTipLayer";
            }
        }
    }

    public class SummaryToolTipLayerDescriptionMetadata
    {

		private static Dictionary<string, string> _metadata;

		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			// The map is built on the first call and kept in a static field, so later contexts
			// reuse the same dictionary.
			if (SummaryToolTipLayerDescriptionMetadata._metadata == null)
			{
				SummaryToolTipLayerDescriptionMetadata._metadata = new Dictionary<string, string>();
				FillMetadata(SummaryToolTipLayerDescriptionMetadata._metadata);
			}
			// Returning early only skips MarkSeen, and Register still goes on to register the
			// constructor and map.
			if (context.HasMetadata(SummaryToolTipLayerDescriptionMetadata._metadata))
			{
				return;
			}
			context.MarkSeen(SummaryToolTipLayerDescriptionMetadata._metadata);

		}

        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            // Base entries are filled first, so the assignment below adds to them and would
            // replace a base entry of the same name.
            AnnotationLayerDescriptionMetadata.FillMetadata(metadata);

			metadata["UseInterpolation"] = "Boolean";

        }


		public static void Register(TypeDescriptionContext context)
		{
			SummaryToolTipLayerDescriptionMetadata.EnsureMetadata(context);
			context.RegisterDescriptionConstructor("SummaryToolTipLayer",()=>{ return new SummaryToolTipLayerDescription(); });
			context.Register("SummaryToolTipLayer", SummaryToolTipLayerDescriptionMetadata._metadata);
		}

    }

    [System.Runtime.CompilerServices.DontObfuscate()]
    public class SummaryToolTipLayerDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            SummaryToolTipLayerDescriptionMetadata.Register(context);
        }
    }
}
