using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using TelvaRia;
using Xunit;

public class SettingsTests
{
    static Form1 Start()
    {
        Ui.Clean();
        return Ui.Start();
    }

    [Fact]
    public void OptionsApplyGridSizeAndColoursAndSaveThem()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            Ui.Click(main, "Menu_Option");
            // Ui.Open returns the dialog of that type that the menu click just opened.
            Setting options = Ui.Open<Setting>();
            ((NumericUpDown)Ui.Field(options, "Grid_Width_UD")).Value = 90;
            ((ColorButton.ColorButton)Ui.Field(options, "Grid_BackColor_Btn")).Color = Color.Navy;
            ((ColorButton.ColorButton)Ui.Field(options, "Monitoring_Color_Btn")).Color = Color.Orange;
            ((Button)Ui.Field(options, "OK_Btn")).PerformClick();
            Assert.True(options.IsDisposed);
            Assert.Equal(90, main.Grid_Width);
            Assert.Equal(Color.Navy.ToArgb(), main.Grid_BackColor.ToArgb());
            Assert.Equal(Color.Orange.ToArgb(), main.MT_Color.ToArgb());
            // Each setting is saved as its key directly followed by its value, e.g. "Grid
            // Width90"; colours are saved as their ToArgb integers.
            Assert.Contains("Grid Width90", Ui.Settings(main));
            Assert.Contains("Grid BackColor" + Color.Navy.ToArgb(), Ui.Settings(main));

            // More columns than the grid holds are refused and the dialog stays open.
            Ui.Click(main, "Menu_Option");
            options = Ui.Open<Setting>();
            ((NumericUpDown)Ui.Field(options, "Grid_xCnt_UD")).Maximum = 100;
            ((NumericUpDown)Ui.Field(options, "Grid_xCnt_UD")).Value = main.Grid_x_Max + 1;
            ((Button)Ui.Field(options, "OK_Btn")).PerformClick();
            Assert.False(options.IsDisposed);
            Assert.Contains("그리드는 " + main.Grid_x_Max + "를 초과할 수 없습니다.", Ui.Messages);
            // The refused dialog is still open, so it is disposed directly.
            options.Dispose();

            // The chosen grid font comes back on the next start.
            Ui.Click(main, "Menu_Option");
            options = Ui.Open<Setting>();
            ((ComboBox)Ui.Field(options, "Grid_Font_Combo")).SelectedItem = "NanumMyeongjo";
            ((Button)Ui.Field(options, "OK_Btn")).PerformClick();
            Assert.Equal("NanumMyeongjo", main.Grid_Font.Name);
            Ui.Close(main);
            // A second start must read the font back from the settings written by OK.
            main = Ui.Start();
            Assert.Equal("NanumMyeongjo", main.Grid_Font.Name);
            Ui.Close(main);
        });
    }

    [Fact]
    public void LanguageSwitchesTheMenusAndIsSaved()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            Ui.Click(main, "English_Click");
            Assert.Equal("English", main.Language);
            Assert.Contains("LanguageEnglish", Ui.Settings(main));
            string english = ((ToolStripMenuItem)Ui.Field(main, "새프로젝트")).Text;
            Ui.Click(main, "Korean_Click");
            Assert.Contains("LanguageKorean", Ui.Settings(main));
            // A different menu text after switching to Korean shows that the menus were
            // relabelled.
            Assert.NotEqual(english, ((ToolStripMenuItem)Ui.Field(main, "새프로젝트")).Text);

            // English chosen, the next start shows the English menus.
            Ui.Click(main, "English_Click");
            Ui.Close(main);
            main = Ui.Start();
            Assert.Equal(english, ((ToolStripMenuItem)Ui.Field(main, "새프로젝트")).Text);
            Ui.Close(main);
        });
    }

    [Fact]
    public void CommunicationPortSavesTheLinkAndSerialChannels()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            Ui.Click(main, "ComPortBtn");
            PORT port = Ui.Open<PORT>();
            ((ComboBox)Ui.Field(port, "MethodCb")).SelectedItem = "Ethernet";
            ((TextBox)Ui.Field(port, "IpTb")).Text = "127.0.0.1";
            ((TextBox)Ui.Field(port, "IpPortTb")).Text = "8080";
            ((ComboBox[])Ui.Field(port, "BaudCb"))[1].Text = "19200";
            ((ComboBox[])Ui.Field(port, "ParityCb"))[1].SelectedItem = "Even";
            ((Button)Ui.Field(port, "OkBtn")).PerformClick();
            Assert.True(port.IsDisposed);
            Assert.Equal("127.0.0.1", main.IpAdr.ToString());
            Assert.Equal(19200, main.S2Port_Baudrate);
            Assert.Equal(Parity.Even, main.S2Port_Parity);
            Ui.Close(main);

            // A new start reads them back and the form shows them again.
            main = Ui.Start();
            Assert.Equal("Ethernet", main.DnMethod);
            Assert.Equal("127.0.0.1", main.IpAdr.ToString());
            // The IP port is kept as the text "8080", not as a number.
            Assert.Equal("8080", main.IpPort);
            Assert.Equal(Parity.Even, main.S2Port_Parity);
            Ui.Click(main, "다운로드포트PToolStripMenuItem");
            port = Ui.Open<PORT>();
            Assert.Equal("127.0.0.1", ((TextBox)Ui.Field(port, "IpTb")).Text);
            Assert.Equal("19200", ((ComboBox[])Ui.Field(port, "BaudCb"))[1].Text);

            // Neither a short address form nor a port out of range is handed back.
            ((TextBox)Ui.Field(port, "IpTb")).Text = "1";
            ((Button)Ui.Field(port, "OkBtn")).PerformClick();
            Assert.False(port.IsDisposed);
            ((TextBox)Ui.Field(port, "IpTb")).Text = "10.0.0.9";
            ((TextBox)Ui.Field(port, "IpPortTb")).Text = "70000";
            ((Button)Ui.Field(port, "OkBtn")).PerformClick();
            Assert.False(port.IsDisposed);
            Assert.Contains("IP 주소가 올바르지 않습니다.", Ui.Messages);
            Assert.Contains("IP 포트가 올바르지 않습니다.", Ui.Messages);
            // Refused entries leave the main form's address unchanged, and closing with Escape
            // applies nothing either.
            Assert.Equal("127.0.0.1", main.IpAdr.ToString());
            // Escape goes straight to ProcessCmdKey with an empty Message, since no real key press
            // reaches the form.
            Ui.Call(port, "ProcessCmdKey", new Message(), Keys.Escape);
            Assert.True(port.IsDisposed);
            Assert.Equal("127.0.0.1", main.IpAdr.ToString());
            Ui.Close(main);
        });
    }

    [Fact]
    public void DataMemorySetsTheAreaSizesOrRefusesTooMuch()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            // The expected lengths and the overflow below are measured for this device.
            Ui.Device(main, "MPS-8A4R(T)");
            Ui.Click(main, "데이터메모리ToolStripMenuItem1");
            Ram ram = Ui.Open<Ram>();
            ram.MText.Text = "256";
            ram.Ok_Btn.PerformClick();
            Assert.False(ram.Visible);
            // Typing 256 stores 512, so the stored length is twice the typed value.
            Assert.Equal(512, main.M_Len);
            Assert.Contains("M Area Length512", Ui.Settings(main));

            Ui.Click(main, "데이터메모리ToolStripMenuItem1");
            ram = Ui.Open<Ram>();
            ram.DText.Text = "99999";
            ram.Ok_Btn.PerformClick();
            // 99999 exceeds the device's memory: the OverMemory text is shown, and M_Len keeps its
            // earlier 512.
            Assert.Contains(main.OverMemory, Ui.Messages);
            Assert.Equal(512, main.M_Len);

            // A retained range left empty counts as 0 when the unit changes.
            ((TextBox)Ui.Field(ram, "EM1Text")).Text = "";
            // Toggling the unit rewrites the retained range fields, which turns the empty one into
            // "0".
            ram.DataTypeCk.Checked = !ram.DataTypeCk.Checked;
            Assert.Equal("0", ((TextBox)Ui.Field(ram, "EM1Text")).Text);
            ram.Hide();
            Ui.Close(main);
        });
    }

    [Fact]
    public void RamClearRangesAreSavedAndAReversedRangeRefused()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            Ui.Click(main, "RamClear_StripMenu");
            RamClear clear = Ui.Open<RamClear>();
            clear.MemoryFromBox.Text = "2";
            clear.MemoryToBox.Text = "5";
            clear.OK_Btn.PerformClick();
            // The range 2 to 5 is saved as "4,10", each bound doubled like the data memory length.
            Assert.Contains("Ramclear M Area4,10", Ui.Settings(main));

            Ui.Click(main, "RamClear_StripMenu");
            clear = Ui.Open<RamClear>();
            clear.MemoryFromBox.Text = "5";
            clear.MemoryToBox.Text = "1";
            clear.OK_Btn.PerformClick();
            // A From above To is refused with the M area range message.
            Assert.Contains("M영역 범위오류 입니다", Ui.Messages);
            clear.Close();
            Ui.Close(main);
        });
    }

    [Fact]
    public void DeviceSelectionSetsTheCpuAndIsSaved()
    {
        Ui.Run(() =>
        {
            Form1 main = Start();
            Ui.Device(main, "MPS-16A8R(T)");
            Assert.Equal("MPS-16A8R(T)", main.DeviceName);
            Assert.Equal("MP200", main.CPU_Name);
            // This model maps to CPU MP200 with a P length of 11.
            Assert.Equal(11, main.P_Len);
            Assert.Contains("CPU NameMPS-16A8R(T)", Ui.Settings(main));
            Ui.Device(main, "MPA-32A16R(T)");
            // A second model maps to the same CPU name.
            Assert.Equal("MP200", main.CPU_Name);
            Ui.Close(main);
        });
    }
}
