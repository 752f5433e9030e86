/*
 * Shared base for timeline controls: it holds the DataManager whose TimelineMinimum and
 * TimelineMaximum define the visible range, maps between that range and the rendered width, and
 * builds and caches FormattedText. All four scale methods use the same factor, width in pixels
 * divided by visible seconds, so conversions agree in both directions.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace OBMENO.Controls.TimelineControls
{
    public abstract class TimelineBase : Control
    {

        internal DataManager _dataManager;

        /// <summary>
        /// Example: 1000 px showing 10 days (864,000 s) maps noon of the second day, 129,600 s in,
        /// to 150 px; times before the minimum give negative x.
        /// </summary>
        internal double ScaleTime(DateTime date)
        {
            double totalWidthSeconds = (_dataManager.TimelineMaximum - _dataManager.TimelineMinimum).TotalSeconds;
            double multiFactorWidthSeconds = this.RenderSize.Width / totalWidthSeconds;
            return (date - _dataManager.TimelineMinimum).TotalSeconds * multiFactorWidthSeconds;
        }

        internal DateTime ScaleScreen(double x)
        {
            double totalWidthSeconds = (_dataManager.TimelineMaximum - _dataManager.TimelineMinimum).TotalSeconds;
            double multiFactorWidthSeconds = this.RenderSize.Width / totalWidthSeconds;
            double w = (x) / multiFactorWidthSeconds;
            return _dataManager.TimelineMinimum.AddSeconds(w);
        }

        internal double ScaleTimespan(TimeSpan ts)
        {
            double totalWidthSeconds = (_dataManager.TimelineMaximum - _dataManager.TimelineMinimum).TotalSeconds;
            double multiFactorWidthSeconds = this.RenderSize.Width / totalWidthSeconds;
            return ts.TotalSeconds * multiFactorWidthSeconds;
        }

        /// <summary>
        /// ScaleScreen returns an absolute time, while ScaleTimespan and this method convert only
        /// lengths, so their sign follows the input.
        /// </summary>
        internal TimeSpan ScaleScreenLen(double x)
        {
            double totalWidthSeconds = (_dataManager.TimelineMaximum - _dataManager.TimelineMinimum).TotalSeconds;
            double multiFactorWidthSeconds = this.RenderSize.Width / totalWidthSeconds;
            return TimeSpan.FromSeconds(x / multiFactorWidthSeconds);
        }

        /// <summary>
        /// Entries are never removed, so a key that is already cached keeps the font family,
        /// weight, size and brush it was first built with.
        /// </summary>
        Dictionary<string, FormattedText> TextCache = new Dictionary<string, FormattedText>();

        internal FormattedText CreateFT(string text, bool? bold = null, double? size = null, Brush b = null)
        {
            // The key joins the text with a bold flag, the size to three decimals and the brush
            // hash code, each only when given. Bold false adds "_0" yet renders like null, with
            // the control's FontWeight.
            string key = text;

            if (bold.HasValue)
                key += "_" + (bold.Value ? "1" : "0");
            if (size.HasValue)
                key += "_" + size.Value.ToString("F3");
            if (b != null)
                key += "_" + b.GetHashCode().ToString();

            if (TextCache.ContainsKey(key))
                return TextCache[key];

            var ft = new FormattedText(
                text,
                System.Threading.Thread.CurrentThread.CurrentUICulture,
                this.FlowDirection,
                 new Typeface(
                     this.FontFamily,
                     this.FontStyle,
                     bold == true ? FontWeights.Bold : this.FontWeight,
                     this.FontStretch),
                 size.HasValue ? size.Value : this.FontSize,
                 b != null ? b : this.Foreground,
                 96);

            TextCache[key] = ft;
            return ft;
        }


    }
}
