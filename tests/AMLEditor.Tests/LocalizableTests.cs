/*
 * Exercises how Localizable parses its text fields. A day-first date string is read under en-US
 * and still yields the date, while text that is not a date gives MinValue. A location string is
 * classed as a web source, a zip source or a zipped part.
 */
using System;
using System.Globalization;
using System.Threading;
using Aml.Editor.ViewModels.Configuration;
using Xunit;

namespace AMLEditor.Tests
{
    public class LocalizableTests
    {
        [Fact]
        public void DateString_FallsBackToGermanDates_ThenToMinValue()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // With en-US fixed, "31.12.2020" does not match the culture's own format, so the
            // expected 31 December can only come from the fallback. The finally block restores the
            // thread's culture for later tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                var item = new Localizable { DateString = "31.12.2020" };
                Assert.Equal(new DateTime(2020, 12, 31), item.PublishDate);
                Assert.True(item.IsRecent);

                item.DateString = "no date";
                Assert.Equal(DateTime.MinValue, item.PublishDate);
                Assert.False(item.HasDate);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Location_TellsWebSourcesFromZippedParts()
        {
            var web = new Localizable { Location = "https://example.org/models/model.zip" };
            Assert.True(web.IsHttpPart);
            Assert.True(web.IsZipSource);
            Assert.False(web.IsZippedPart);

            var part = new Localizable { Location = "lib/Library.aml" };
            Assert.False(part.IsHttpPart);
            Assert.True(part.IsZippedPart);
        }
    }
}
