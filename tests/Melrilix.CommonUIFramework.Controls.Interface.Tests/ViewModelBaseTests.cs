/*
 * Tests that ViewModelBase passes a subclass's OnPropertyChanged calls on to PropertyChanged
 * handlers only until Dispose. The change to "a" is recorded and the change to "b" made after
 * Dispose is not.
 */
using System.Collections.Generic;
using Melrilix.CommonUIFramework.Controls.Interface;
using Xunit;

namespace Melrilix.CommonUIFramework.Controls.Interface.Tests
{
    public class ViewModelBaseTests
    {
        private class Person : ViewModelBase
        {
            private string name;
            public string Name
            {
                get { return name; }
                set { name = value; OnPropertyChanged("Name"); }
            }
        }

        [Fact]
        public void Property_changes_are_raised_until_dispose()
        {
            var person = new Person();
            var changed = new List<string>();
            person.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            person.Name = "a";
            person.Dispose();
            // Setting a property after Dispose neither throws nor notifies.
            person.Name = "b";

            Assert.Equal(new[] { "Name" }, changed);
        }
    }
}
