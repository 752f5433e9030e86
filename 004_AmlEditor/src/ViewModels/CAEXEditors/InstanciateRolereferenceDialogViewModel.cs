using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Aml.Editor.MVVMBase;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    /// <summary>
    /// Optional dialog of a paste that instantiates a system unit class: for each supported role of
    /// the class, whether the new InternalElement keeps it, and whether it becomes a role
    /// requirement. Roles taken out of RoleReferences are removed from the new element.
    /// </summary>
    public class InstanciateRolereferenceDialogViewModel : OptionsDialogViewModel
    {
        public InstanciateRolereferenceDialogViewModel(SystemUnitFamilyType systemUnitClass)
        {
            SystemUnitClass = systemUnitClass;
            Options = new ObservableCollection<RoleReferenceOption>(
                systemUnitClass.SupportedRoleClass.Select(s => new RoleReferenceOption(s.RefRoleClassPath)));
            Title = "Role references of the new InternalElement";
            HasOkButton = true;
            HasCancelButton = true;
        }

        public SystemUnitFamilyType SystemUnitClass { get; }

        /// <summary>The supported roles of the class, each kept by default.</summary>
        public ObservableCollection<RoleReferenceOption> Options { get; }

        /// <summary>The supported roles that the new element keeps.</summary>
        public IEnumerable<RoleReferenceOption> RoleReferences => Options.Where(o => o.IsKept);

        public override bool HasOptions => Options.Count > 0;

        /// <summary>The dialog is offered when the class has supported roles to choose from.</summary>
        public static bool ShowInstanciateRolereferenceDialog(SystemUnitFamilyType systemUnitClass) =>
            systemUnitClass?.SupportedRoleClass.Any() == true;

        /// <summary>One supported role of the class.</summary>
        public class RoleReferenceOption : ViewModelBase
        {
            private bool _useRoleRequirement;
            private bool _isKept = true;

            public RoleReferenceOption(string roleClassName)
            {
                RoleClassName = roleClassName;
            }

            /// <summary>The path of the role class.</summary>
            public string RoleClassName { get; }

            /// <summary>Whether the new element keeps the role.</summary>
            public bool IsKept
            {
                get => _isKept;
                set => Set(ref _isKept, value, nameof(IsKept));
            }

            /// <summary>Whether the role becomes a RoleRequirement of the new element.</summary>
            public bool UseRoleRequirement
            {
                get => _useRoleRequirement;
                set => Set(ref _useRoleRequirement, value, nameof(UseRoleRequirement));
            }
        }
    }
}
