/*
 * Unit tests for how UserData builds its password and answer hashes, and for how
 * PfxProcessStatuses codes map to EmailDetail descriptions. Each test builds UserData through its
 * three- or five-argument constructor and checks only the public hash and question fields, so the
 * checks hold whatever hashing UserData does internally. The status tests feed the one-letter
 * codes from toXmlValue back into the flags of EmailDetail.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace Melrilix.Prosystemfx.Osd.DataContracts.Tests
{
    public class UserDataTests
    {
        [Fact]
        public void PasswordHashDependsOnTheSalt()
        {
            var a = new UserData("u1", "secret", "salt-a");
            var b = new UserData("u1", "secret", "salt-b");
            // This checks that a hash is produced at all before two hashes are compared.
            Assert.NotEqual("", a.HashPassword);
            Assert.NotEqual(a.HashPassword, b.HashPassword);
            // The same password and salt give the same hash under another user name, so the user
            // name is not part of what is hashed.
            Assert.Equal(a.HashPassword, new UserData("u2", "secret", "salt-a").HashPassword);
        }

        [Fact]
        public void LongPasswordIsDecryptedBeforeHashing()
        {
            // The sign-in side's TripleDES form of "pass phrase1" (the key is the MD5 of an empty key text).
            byte[] plain = Encoding.UTF8.GetBytes("pass phrase1");
            string encrypted;
            using (var des = TripleDES.Create())
            {
                des.Key = MD5.Create().ComputeHash(new byte[0]);
                des.Mode = CipherMode.ECB;
                encrypted = Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
            // The test name ties decryption to long input. The 12 UTF-8 bytes pad to 16 under the
            // 8-byte TripleDES block, and Base64 turns those into 24 characters, which passes this
            // check.
            Assert.True(encrypted.Length > 20);
            // Equal hashes show that the encrypted form is turned back into the plain phrase
            // before it is hashed.
            Assert.Equal(new UserData("u", "pass phrase1", "s").HashPassword, new UserData("u", encrypted, "s").HashPassword);
        }

        [Fact]
        public void QuestionAndAnswerAreStoredAndHashed()
        {
            var d = new UserData("u", "pw", "s", "City of Birth", "Springfield");
            // "City of Birth" is expected to map to ID 3, and an unlisted question to 0.
            Assert.Equal(3, d.QuestionID);
            Assert.Equal("City of Birth", d.PasswordQuestion);
            Assert.Equal("Springfield", d.PasswordAnswer);
            Assert.NotEqual("", d.PasswordAnswerHash);
            Assert.NotEqual(new UserData("u", "pw", "s", "City of Birth", "Other").PasswordAnswerHash, d.PasswordAnswerHash);

            var unknown = new UserData("u", "pw", "s", "Favourite colour", "Blue");
            Assert.Equal(0, unknown.QuestionID);
            // Only lengths are compared: an unknown question still gets an answer hash of the
            // usual length rather than an empty one.
            Assert.Equal(d.PasswordAnswerHash.Length, unknown.PasswordAnswerHash.Length);
        }

        [Fact]
        public void NoQuestionClearsQuestionAndAnswer()
        {
            // A question of whitespace counts as no question, so the given answer is dropped and
            // its hash is empty.
            var d = new UserData("u", "pw", "s", " ", "Springfield");
            Assert.Equal(0, d.QuestionID);
            Assert.Equal("", d.PasswordQuestion);
            Assert.Equal("", d.PasswordAnswer);
            Assert.Equal("", d.PasswordAnswerHash);
        }
    }

    public class StatusTests
    {
        [Theory]
        [InlineData(PfxProcessStatuses.Created, "C")]
        [InlineData(PfxProcessStatuses.Queued, "Q")]
        [InlineData(PfxProcessStatuses.Finished, "F")]
        [InlineData(PfxProcessStatuses.ReProcess, "R")]
        [InlineData(PfxProcessStatuses.Error, "E")]
        public void XmlValueRoundTripsThroughEmailDetailDescriptions(PfxProcessStatuses status, string code)
        {
            // Each code makes a round trip: toXmlValue gives the letter, and EmailDetail turns the
            // same letter back into the member's name for both flags.
            Assert.Equal(code, status.toXmlValue());
            var detail = new EmailDetail { StatusFlag = code, SentFlag = code };
            Assert.Equal(status.ToString(), detail.StatusFlagDescription);
            Assert.Equal(status.ToString(), detail.SentFlagDescription);
        }

        [Fact]
        public void UnknownCodesPassThrough()
        {
            var detail = new EmailDetail { StatusFlag = "X" };
            // A code outside the five is returned unchanged as its own description.
            Assert.Equal("X", detail.StatusFlagDescription);
            // SentFlag was never set, so its description is null rather than empty.
            Assert.Null(detail.SentFlagDescription);
            // The test expects the value 1 to have no code, and then toXmlValue throws instead of
            // falling back.
            Assert.Throws<NullReferenceException>(() => ((PfxProcessStatuses)1).toXmlValue());
        }
    }
}
