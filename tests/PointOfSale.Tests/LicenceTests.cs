/*
 * Checks the licence and activation screens. MainForm.GetLicenseType must not report type 7 when
 * the stored licence setting is missing or holds a signature that does not verify. ActivationForm
 * must show the same machine code each time and take the type MainForm sets. DesCipher must
 * round-trip text. Settings are changed in memory through SetAppSetting and removed again
 * afterwards.
 */
using System;
using System.Windows.Forms;
using ConfigAndCryptoHelpers;
using Crypto;
using LicenseActivation;
using StringTable;
using Xunit;
using static PointOfSale.Tests.FormAccess;

namespace PointOfSale.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void LicenceTypeIsNotSevenWithoutAValidStoredLicence()
        {
            string key = ColumnNameLookup.GetString(2094);
            try
            {
                SetAppSetting(key, null);
                Assert.NotEqual(7, MainForm.GetLicenseType());

                // An arbitrary 128-byte signature, encrypted the way a stored licence would be,
                // still must not yield type 7.
                string signature = Convert.ToBase64String(new byte[128]);
                SetAppSetting(key, DesCipher.EncryptDes(signature, ColumnNameLookup.GetString(2122), ActivationForm.desKey));
                Assert.NotEqual(7, MainForm.GetLicenseType());
            }
            finally
            {
                // This removes the setting even when an assertion fails, so later tests start
                // without it.
                SetAppSetting(key, null);
            }
        }

        [Fact]
        public void ActivationFormShowsTheSameMachineCodeAtEveryOpening()
        {
            string first, second;
            using (ActivationForm form = new ActivationForm())
            {
                form.Show();
                first = Field<TextBox>(form, "machineCodeTextBox").Text;
            }
            using (ActivationForm form = new ActivationForm())
                second = Field<TextBox>(form, "machineCodeTextBox").Text;

            Assert.NotEqual("", first);
            // Two separate form instances must show the same code, so the code must not depend on
            // the instance.
            Assert.Equal(first, second);
        }

        [Fact]
        public void MainFormHandsTheLicenceTypeToTheActivationForm()
        {
            using (ActivationForm form = new ActivationForm())
            {
                MainForm.SetFormMode(form, 7);
                form.Show();
                // DoEvents lets the handlers queued by Show run before the status and the box are
                // checked.
                Application.DoEvents();

                Assert.Equal(7, form.ActivationStatus);
                // With status 7 the licence code box is expected to be disabled.
                Assert.False(Field<TextBox>(form, "licenseCodeTextBox").Enabled);
            }
        }

        [Fact]
        public void DesGivesTheTextBackWithTheFixedIvAndLeavesNonHexInputAsItIs()
        {
            string code = DesCipher.EncryptDes("disk-serial-0042", "8charkey", ActivationForm.desKey);

            // Output is upper-case hex, and the same text and key give the same code because the
            // IV is fixed.
            Assert.Matches("^[0-9A-F]+$", code);
            Assert.Equal(code, DesCipher.EncryptDes("disk-serial-0042", "8charkey", ActivationForm.desKey));
            Assert.Equal("disk-serial-0042", DesCipher.DecryptDes(code, "8charkey", ActivationForm.desKey));
            // Input that is not hex comes back unchanged instead of throwing.
            Assert.Equal("not hex!", DesCipher.DecryptDes("not hex!", "8charkey", ActivationForm.desKey));
        }
    }
}
