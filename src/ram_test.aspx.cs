using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class RamTest : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Button ButtonBenchmark;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Create a ReadAMark object
        Orbid2DMILib.RaM.ReadAMark RaM = new Orbid2DMILib.RaM.ReadAMark();
        // Set the company token variable to 3, which stands for the orbidANGEL card
        RaM.CompanyToken = 3;
        // Set the mark type variable to 82f, which stands for Industrial Strength Mark, Standard Error Coded, with Embedded Environment Blocks
        RaM.MarkType = "82f";
        // Set the DecoderFlags to 98.
        RaM.DecoderFlags = 98u;
		// Set the Log File Information, specifically, that the logfile at C:\logs\orbid-website-ram.txt should be used
        RaM.LogFilename = @"C:\logs\orbid-website-ram.txt";
		// Logging is switched on here, so every decode writes to the log file set above.
		RaM.UseLogFile = true;
		RaM.BadImageDirectory = @"C:\logs\debug";
		RaM.ConfigurationDirectory = @"C:\Development\orbid\development\solutions\2dmi_2.0\Projects\Orbid2DMI\resources";
		string markImageFileName = @"C:\Development\orbid\test\000000000000001.bmp";
        // The Bitmap is opened on a fixed file, so a missing or unreadable image throws here,
        // before the try below, and the click fails.
        using System.Drawing.Bitmap markImage = new System.Drawing.Bitmap(markImageFileName);
        // Starts null and is passed by ref, so the decoder can hand back an image through it.
        System.Drawing.Bitmap returnedImage = null;
        String DecodedSerialNumber = String.Empty;

        // Use the GetSerialNumberByCompany method to get the serial number.
        try
        {
            // Only ReadAMarkException is caught, so a failed decode leaves the text box empty
            // rather than failing the page.
            DecodedSerialNumber = RaM.GetSerialNumberByCompany(markImage, ref returnedImage);
        }
        catch (Orbid2DMILib.RaM.ReadAMarkException)
        {
        }
        // Empty string when decoding threw, otherwise the decoded serial number.
        TextBox1.Text = DecodedSerialNumber;
    }

    protected void ButtonBenchmark_Click(object sender, EventArgs e) 
    {
        // Construct a ReadAMark object for the benchmarking tests.
        Orbid2DMILib.RaM.ReadAMark RaM = new Orbid2DMILib.RaM.ReadAMark();
        RaM.CompanyToken = 3;
		// In a verbatim string the doubled backslash stays as written, so this path holds two
		// backslashes after the drive letter.
		RaM.ConfigurationDirectory = @"c:\\logs\benchmark\";
        // Call the ram benchmarking routines
        RaM.Benchmark(@"c:\\temp\", @"c:\\logs\benchmark\", 1000);
        // Runs after Benchmark with the same folders and count of 1000, so both passes read the
        // same input.
        RaM.PreScanBenchmark(@"c:\\temp\", @"c:\\logs\benchmark\", 1000);
    }
}
