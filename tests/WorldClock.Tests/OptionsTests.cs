using System;
using System.Windows.Forms;
using PrilaZo.Uni;
using Xunit;

namespace WorldClock.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void NameFormRefusesExistingEmptyAndTooLongNames()
        {
            NameForm form = new NameForm(new string[] { "Paris", "Rome" });
            form.MaxLength = 5;
            form.Show();
            try
            {
                foreach (string refused in new string[] { "Paris", "", "Lyon01" })
                {
                    form.EnteredName = refused;
                    form.AcceptButton.PerformClick();
                    Assert.Equal(DialogResult.None, form.DialogResult);
                }
                form.EnteredName = "Lyon";
                form.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("Lyon", form.EnteredName);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
