/*
 * A borderless, always-on-top setup window that makes sure a serial filter device driver is
 * present and records the user's setup choice. On load it runs the bundled devcon tool to look for
 * such a device, and if none is listed it removes matches and installs an INF picked by Windows
 * version and bitness. Each choice button saves "Setup" (and sometimes "Tablet") through
 * AppSettings, then opens LoginForm and closes this form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Windy
{
	public class SetupForm : Form
	{
		private System.ComponentModel.IContainer components;

		private Button btnNo;

		private Button btnYes;

		private Button btnClose;

		private Button btnTablet;

		private Button btnManual;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupForm));
			btnNo = new System.Windows.Forms.Button();
			btnYes = new System.Windows.Forms.Button();
			btnClose = new System.Windows.Forms.Button();
			btnTablet = new System.Windows.Forms.Button();
			btnManual = new System.Windows.Forms.Button();
			SuspendLayout();
			btnNo.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnNo.Cursor = System.Windows.Forms.Cursors.Hand;
			btnNo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnNo.FlatAppearance.BorderSize = 0;
			btnNo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnNo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnNo.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnNo.Image = Windy.Properties.Resources.sery_setup_no;
			btnNo.Location = new System.Drawing.Point(325, 293);
			btnNo.Name = "btnNo";
			btnNo.Size = new System.Drawing.Size(124, 80);
			btnNo.TabIndex = 3;
			btnNo.UseVisualStyleBackColor = false;
			btnNo.Click += new System.EventHandler(btnNo_Click);
			btnYes.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnYes.Cursor = System.Windows.Forms.Cursors.Hand;
			btnYes.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnYes.FlatAppearance.BorderSize = 0;
			btnYes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnYes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnYes.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnYes.Image = Windy.Properties.Resources.sery_setup_use;
			btnYes.Location = new System.Drawing.Point(30, 198);
			btnYes.Name = "btnYes";
			btnYes.Size = new System.Drawing.Size(124, 80);
			btnYes.TabIndex = 4;
			btnYes.UseVisualStyleBackColor = false;
			btnYes.Click += new System.EventHandler(btnYes_Click);
			btnClose.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
			btnClose.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnClose.FlatAppearance.BorderSize = 0;
			btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnClose.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnClose.Image = Windy.Properties.Resources.mart_setup_1_close;
			btnClose.Location = new System.Drawing.Point(437, 12);
			btnClose.Name = "btnClose";
			btnClose.Size = new System.Drawing.Size(30, 30);
			btnClose.TabIndex = 5;
			btnClose.UseVisualStyleBackColor = false;
			btnClose.Click += new System.EventHandler(btnClose_Click);
			btnTablet.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnTablet.Cursor = System.Windows.Forms.Cursors.Hand;
			btnTablet.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnTablet.FlatAppearance.BorderSize = 0;
			btnTablet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnTablet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnTablet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnTablet.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnTablet.Image = Windy.Properties.Resources.sery_setup_use_tablet;
			btnTablet.Location = new System.Drawing.Point(180, 198);
			btnTablet.Name = "btnTablet";
			btnTablet.Size = new System.Drawing.Size(124, 80);
			btnTablet.TabIndex = 6;
			btnTablet.UseVisualStyleBackColor = false;
			btnTablet.Click += new System.EventHandler(btnTablet_Click);
			btnManual.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnManual.Cursor = System.Windows.Forms.Cursors.Hand;
			btnManual.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnManual.FlatAppearance.BorderSize = 0;
			btnManual.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnManual.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnManual.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			btnManual.Image = Windy.Properties.Resources.sery_setup_use_tablet_manual;
			btnManual.Location = new System.Drawing.Point(325, 198);
			btnManual.Name = "btnManual";
			btnManual.Size = new System.Drawing.Size(124, 80);
			btnManual.TabIndex = 7;
			btnManual.UseVisualStyleBackColor = false;
			btnManual.Click += new System.EventHandler(btnManual_Click);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			BackColor = System.Drawing.Color.White;
			BackgroundImage = Windy.Properties.Resources.sery_setup_back;
			BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			ClientSize = new System.Drawing.Size(479, 405);
			Controls.Add(btnManual);
			Controls.Add(btnTablet);
			Controls.Add(btnClose);
			Controls.Add(btnYes);
			Controls.Add(btnNo);
			DoubleBuffered = true;
			Font = new System.Drawing.Font("맑은 고딕", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			Name = "SetupForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "여비서(Windy)";
			TopMost = true;
			Load += new System.EventHandler(SetupForm_Load);
			ResumeLayout(false);
		}

		public SetupForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Load fires before the form first appears, so the blocking devcon run below delays its
		/// display.
		/// </summary>
		private void SetupForm_Load(object sender, EventArgs e)
		{
			DriverSetting();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// Ending the message loop alone may leave the process alive; Environment.Exit(0) then
			// ends the whole process.
			Application.ExitThread();
			Environment.Exit(0);
		}

		private void btnYes_Click(object sender, EventArgs e)
		{
			moveLoginForm("true");
		}

		private void btnTablet_Click(object sender, EventArgs e)
		{
			AppSettings.AddUpdateAppSettings("Tablet", "true");
			// Tablet and Manual both store Tablet=true; they differ only in the Setup value passed
			// on.
			moveLoginForm("true");
		}

		private void btnManual_Click(object sender, EventArgs e)
		{
			AppSettings.AddUpdateAppSettings("Tablet", "true");
			moveLoginForm("false");
		}

		private void btnNo_Click(object sender, EventArgs e)
		{
			moveLoginForm("false");
		}

		/// <summary>
		/// Program.ac.MainForm is switched to the new login form before this form closes.
		/// </summary>
		private void moveLoginForm(string setting)
		{
			AppSettings.AddUpdateAppSettings("Setup", setting);
			LoginForm loginForm = new LoginForm();
			Program.ac.MainForm = loginForm;
			loginForm.Show();
			Close();
		}

		private void DriverSetting()
		{
			OperatingSystem osVersion = Environment.OSVersion;
			bool is64Bit = false;
			try
			{
				// Bitness is inferred from the presence of the syswow64 folder, which selects the
				// devcon_64 or devcon_86 executable.
				if (Directory.Exists("C:\\windows\\syswow64"))
				{
					is64Bit = true;
				}
				ProcessStartInfo processStartInfo = new ProcessStartInfo();
				Process process = new Process();
				processStartInfo.UseShellExecute = false;
				processStartInfo.CreateNoWindow = true;
				processStartInfo.RedirectStandardInput = true;
				processStartInfo.RedirectStandardOutput = true;
				processStartInfo.RedirectStandardError = true;
				if (is64Bit)
				{
					processStartInfo.FileName = Application.StartupPath + "\\driver\\devcon_64";
				}
				else
				{
					processStartInfo.FileName = Application.StartupPath + "\\driver\\devcon_86";
				}
				processStartInfo.Arguments = "find serial*filter*";
				process.StartInfo = processStartInfo;
				process.Start();
				// Standard output is read to the end before WaitForExit, so a full output buffer
				// cannot block the child process.
				string output = process.StandardOutput.ReadToEnd();
				// Any output other than empty or exactly the no-match line means a device already
				// exists: the method returns without installing or saving driverSetting.
				if (output != null && !output.Equals("") && !output.Equals("No matching devices found." + Environment.NewLine))
				{
					process.WaitForExit();
					process.Close();
					return;
				}
				process.WaitForExit();
				process.Close();
				if (is64Bit)
				{
					// These devcon processes are launched without waiting for them to finish.
					Process.Start(".\\driver\\devcon_64", "remove serial*filter*");
				}
				else
				{
					Process.Start(".\\driver\\devcon_86", "remove serial*filter*");
				}
				// Only Win32NT 5.1, 6.1 and 6.2 install a driver. For example, Version 6.2 picks
				// the WIN10 folder for its bitness. Every other version installs nothing.
				switch (osVersion.Platform)
				{
				case PlatformID.Win32Windows:
					if (osVersion.Version.Major == 4)
					{
						switch (osVersion.Version.Minor)
						{
						case 0:
							break;
						case 10:
							break;
						case 90:
							break;
						}
					}
					break;
				case PlatformID.Win32NT:
					if (osVersion.Version.Major == 4)
					{
						break;
					}
					if (osVersion.Version.Major == 5)
					{
						switch (osVersion.Version.Minor)
						{
						default:
							break;
						case 1:
							if (is64Bit)
							{
								Process.Start(".\\driver\\devcon_64", "install .\\driver\\XP_x64\\SerialFilter.inf SerialFilter");
							}
							else
							{
								Process.Start(".\\driver\\devcon_86", "install .\\driver\\XP_x86\\SerialFilter.inf SerialFilter");
							}
							break;
						case 0:
						case 2:
							break;
						}
					}
					else
					{
						if (osVersion.Version.Major != 6)
						{
							break;
						}
						switch (osVersion.Version.Minor)
						{
						default:
							break;
						case 1:
							if (is64Bit)
							{
								Process.Start(".\\driver\\devcon_64", "install .\\driver\\WIN7_x64\\SerialFilter.inf SerialFilter");
							}
							else
							{
								Process.Start(".\\driver\\devcon_86", "install .\\driver\\WIN7_x86\\SerialFilter.inf SerialFilter");
							}
							break;
						case 0:
							break;
						case 2:
							if (is64Bit)
							{
								Process.Start(".\\driver\\devcon_64", "install .\\driver\\WIN10_x64\\SerialFilter.inf SerialFilter");
							}
							else
							{
								Process.Start(".\\driver\\devcon_86", "install .\\driver\\WIN10_x86\\SerialFilter.inf SerialFilter");
							}
							break;
						}
					}
					break;
				}
				// Reached after any platform branch, including those that install nothing.
				AppSettings.AddUpdateAppSettings("driverSetting", "true");
			}
			catch (Exception ex)
			{
				try
				{
					// Exception messages are appended to a log file named after today's date in
					// yyyyMMdd form, under the startup folder.
					if (!Directory.Exists(Application.StartupPath + "\\log\\"))
					{
						Directory.CreateDirectory(Application.StartupPath + "\\log\\");
					}
					File.AppendAllText(Application.StartupPath + "\\log\\" + DateTime.Now.ToString("yyyyMMdd") + ".txt", ex.Message, Encoding.UTF8);
				}
				catch (Exception ex2)
				{
					// If writing the log fails too, the message goes only to the console.
					Console.WriteLine(ex2.Message);
				}
			}
		}
	}
}
