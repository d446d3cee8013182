using System;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Windy.Tests
{
    public class SetupFormTests
    {
        [Theory]
        [InlineData("btnYes", "true", "earlier")]
        [InlineData("btnTablet", "true", "true")]
        [InlineData("btnManual", "false", "true")]
        [InlineData("btnNo", "false", "earlier")]
        public void EachChoiceSavesItsSettingsAndHandsOnToTheLoginForm(string button, string setup, string tablet)
        {
            AppSettings.AddUpdateAppSettings("Tablet", "earlier");
            var setupForm = new SetupForm();
            Program.ac = new ApplicationContext(setupForm);

            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(setupForm.Controls[button], new object[] { EventArgs.Empty });

            var saved = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
            Assert.Equal(setup, saved["Setup"].Value);
            Assert.Equal(tablet, saved["Tablet"].Value);
            var loginForm = Assert.IsType<LoginForm>(Program.ac.MainForm);
            Assert.True(loginForm.Visible);
            Assert.True(setupForm.IsDisposed);
            loginForm.Close();
        }
    }
}
