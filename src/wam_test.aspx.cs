using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// Test page that writes marks for fixed sample serial numbers to files in several formats.
/// </summary>
public class WaMTest : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox TextBox2;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        // Create a WriteAMark object for creating Orbid2DMI marks.
        Orbid2DMILib.WaM.WriteAMark WaM = new Orbid2DMILib.WaM.WriteAMark(@"c:\temp\benchmark");
        // Set the company token variable to 3, which stands for the orbidANGEL card
        WaM.CompanyToken = 3;
        // Set the mark type variable to 82f, which stands for Industrial Strength Mark, Standard Error Coded, with Embedded Environment Blocks
        WaM.MarkType = "82f";
        // Set the image type for the mark to test.emf
        WaM.ImageFormat = "test.emf";
        // Change the width and height of the image.
        WaM.ImageHeight = 256;
        // Width and height are both 256, so the mark is square.
        WaM.ImageWidth = 256;
        // Margins
        WaM.TopMargin = 72;
        WaM.LeftMargin = 72;
        String FileName;
        string serialNumber = TextBox2.Text;
        ulong intSerial;
        // Input that is empty, negative, non-numeric or above UInt64.MaxValue falls back to 1000.
        if (!UInt64.TryParse(serialNumber, out intSerial))
        {
            // intSerial is set but never passed to the writes below, which use fixed serial
            // numbers.
            intSerial = 1000;
        }
        // Save the mark to a series of varying image types.
        try
        {
			// Runs before the single saves, so if it throws WriteAMarkException, none of the files
			// below are written.
			WaM.Benchmark(@"c:\temp\benchmark\in.txt", @"c:\temp\benchmark", "bmp");
			// Save the file in Portable Layout .plt format.
			FileName = @"C:\temp\benchmark\1.plt";
			WaM.SaveMarkToFile(12345, FileName);
			// Save the file in Encapsulated Post Script .eps format.
			FileName = @"C:\temp\benchmark\2.eps";
			WaM.SaveMarkToFile(56789, FileName);
			// The same serial number 2222 goes to every format below, so their outputs can be
			// compared directly.
			WaM.SaveMarkToFile(2222, @"C:\temp\benchmark\4.wmf");
			WaM.SaveMarkToFile(2222, @"C:\temp\benchmark\4.emf");
			WaM.SaveMarkToFile(2222, @"C:\temp\benchmark\5.bmp");
			WaM.SaveMarkToFile(2222, @"C:\temp\benchmark\5.tif");
			WaM.SaveMarkToFile(2222, @"C:\temp\benchmark\5.png");
		}
		catch (Orbid2DMILib.WaM.WriteAMarkException ex)
		{
            Label1.Text = ex.Message;
        }
	}
}
