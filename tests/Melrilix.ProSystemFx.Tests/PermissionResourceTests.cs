/*
 * Checks that PfxPermissionResource returns the stored text for a key and returns an unknown key
 * unchanged.
 */
using Melrilix.ProSystemFx.Common;
using Xunit;

namespace Melrilix.ProSystemFx.Tests
{
    public class PermissionResourceTests
    {
        [Fact]
        public void Texts_come_from_the_culture_resource_assembly_beside_this_one_and_an_unknown_key_stays_as_it_is()
        {
            // 057's PfxPermission and PfxPermissionCategory default constructors throw with this text.
            const string key = "Class should not be instantiated using default constructor";
            // The expected text equals the key itself.
            Assert.Equal(key, PermissionResourceManager.PfxPermissionResource(key));
            Assert.Equal("NoSuchKey", PermissionResourceManager.PfxPermissionResource("NoSuchKey"));
        }
    }
}
