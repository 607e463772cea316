// Stand-in for the maker's mark library, which is not included: it reads the Data Matrix
// marks of the WriteAMark stand-in ("<CompanyToken>/<serial number>") with ZXing.Net.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using ZXing;
using ZXing.Common;
using ZXing.Datamatrix;
using ZXing.Datamatrix.Internal;

namespace Orbid2DMILib.RaM;

public class ReadAMarkException : Exception
{
    public ReadAMarkException(string message) : base(message) { }
}

public class ReadAMark
{
    public int CompanyToken;
    public string LogFilename, BadImageDirectory;
    public bool UseLogFile;
    // Taken and not used: ZXing knows none of the maker's types, flags or configuration.
    public string MarkType, ConfigurationDirectory;
    public uint DecoderFlags;

    static BinaryBitmap Binarize(Bitmap image) => new BinaryBitmap(new HybridBinarizer(new BitmapLuminanceSource(image)));

    public string GetSerialNumberByCompany(Bitmap markImage, ref Bitmap returnedImage)
    {
        string serialNumber = null, reason = null;
        Result result = new DataMatrixReader().decode(Binarize(markImage));
        if (result == null) reason = "No mark found";
        else if (!result.Text.StartsWith(CompanyToken + "/")) reason = "Mark of another company: " + result.Text;
        else serialNumber = result.Text.Substring(result.Text.IndexOf('/') + 1);
        if (UseLogFile) File.AppendAllText(LogFilename, DateTime.Now + " " + (serialNumber ?? reason) + "\n");
        if (reason == null) return serialNumber;
        if (BadImageDirectory != null)
        {
            Directory.CreateDirectory(BadImageDirectory);
            markImage.Save(Path.Combine(BadImageDirectory, Guid.NewGuid() + ".png"), System.Drawing.Imaging.ImageFormat.Png);
        }
        throw new ReadAMarkException(reason);
    }

    public void Benchmark(string inputDirectory, string outputDirectory, int count) =>
        Run(inputDirectory, outputDirectory, count, "benchmark.txt", image =>
        {
            Bitmap returnedImage = null;
            try { return GetSerialNumberByCompany(image, ref returnedImage); }
            catch (ReadAMarkException e) { return e.Message; }
        });

    public void PreScanBenchmark(string inputDirectory, string outputDirectory, int count) =>
        Run(inputDirectory, outputDirectory, count, "prescan.txt",
            image => new Detector(Binarize(image).BlackMatrix).detect() != null ? "found" : "not found");

    void Run(string inputDirectory, string outputDirectory, int count, string resultFile, Func<Bitmap, string> read)
    {
        Directory.CreateDirectory(outputDirectory);
        foreach (string file in Directory.GetFiles(inputDirectory).OrderBy(name => name).Take(count))
        {
            var watch = Stopwatch.StartNew();
            using var image = new Bitmap(file);
            File.AppendAllText(Path.Combine(outputDirectory, resultFile),
                Path.GetFileName(file) + " " + read(image) + " " + watch.ElapsedMilliseconds + " ms\n");
        }
    }
}
