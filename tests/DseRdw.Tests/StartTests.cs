using System.Windows.Forms;
using BelneVel.DseRdw;
using Xunit;

namespace DseRdw.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsWindowStatusAndSystemInformation()
		{
			FormMain formMain = App.Start();

			Assert.Equal("DSE-RDW-Tool", formMain.Text);
			Assert.Equal("Ready", formMain.statusBarPanelText.Text);
			Assert.Equal("Krc3", formMain.statusBarPanelController.Text);
			Assert.StartsWith("Interrupt counter:", formMain.statusBarPanelInterrupt.Text);
			UCSystemInfo ucSystemInfo = Assert.IsType<UCSystemInfo>(formMain.panelView.Controls[0]);
			Assert.Equal("Opened", App.Field<TextBox>(ucSystemInfo, "tBDriver").Text);
			Assert.Equal("DSE IBS 3", ucSystemInfo.tBDse1.Text);
			Assert.Equal("Settings", formMain.menuKeyBar.buttonMK[0].Text);
			Assert.Equal("Refresh", formMain.softKeyBar.buttonSK[6].Text);
		}
	}
}
