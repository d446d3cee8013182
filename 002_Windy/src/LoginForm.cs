using System.Windows.Forms;

namespace Windy
{
	public class LoginForm : Form
	{
		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(479, 405);
			Name = "LoginForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "여비서(Windy)";
			ResumeLayout(false);
		}

		public LoginForm()
		{
			InitializeComponent();
		}
	}
}
