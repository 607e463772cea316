// Stand-in for the maker's mark library, which is not included: a mark is a Data Matrix
// symbol holding "<CompanyToken>/<serial number>", made with ZXing.Net.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using ZXing;
using ZXing.Datamatrix;
using DrawingFormat = System.Drawing.Imaging.ImageFormat;

namespace Orbid2DMILib.WaM;

public class WriteAMarkException : Exception
{
    public WriteAMarkException(string message) : base(message) { }
}

public class WriteAMark
{
    // System.Drawing has no metafile encoder and writes PNG data for Emf and Wmf.
    static readonly Dictionary<string, DrawingFormat> Formats = new()
    {
        { ".bmp", DrawingFormat.Bmp }, { ".png", DrawingFormat.Png }, { ".tif", DrawingFormat.Tiff },
        { ".emf", DrawingFormat.Emf }, { ".wmf", DrawingFormat.Wmf }
    };

    public int CompanyToken, ImageHeight, ImageWidth, TopMargin, LeftMargin;
    // Taken and not used: a file's format comes from its name.
    public string MarkType, ImageFormat;

    public WriteAMark(string configurationDirectory) { }

    public void SaveMarkToFile(ulong serialNumber, string fileName)
    {
        var matrix = new DataMatrixWriter().encode(CompanyToken + "/" + serialNumber, BarcodeFormat.DATA_MATRIX, 0, 0);
        int size = Math.Min(ImageWidth / matrix.Width, ImageHeight / matrix.Height);
        int width = LeftMargin + ImageWidth, height = TopMargin + ImageHeight;
        string extension = Path.GetExtension(fileName).ToLowerInvariant();
        bool plot = extension == ".plt";
        var text = new StringBuilder(plot ? "IN;SP1;" : "%!PS-Adobe-3.0 EPSF-3.0\n%%BoundingBox: 0 0 " + width + " " + height + "\n");
        using var image = new Bitmap(width, height);
        using var graphics = Graphics.FromImage(image);
        graphics.Clear(Color.White);
        for (int y = 0; y < matrix.Height; y++)
            for (int x = 0; x < matrix.Width; x++)
                if (matrix[x, y])
                {
                    // HP-GL and PostScript count y up from the bottom.
                    int left = LeftMargin + x * size, top = TopMargin + y * size, bottom = height - top - size;
                    graphics.FillRectangle(Brushes.Black, left, top, size, size);
                    text.AppendFormat(plot ? "PU{0},{1};RA{3},{4};" : "{0} {1} {2} {2} rectfill\n", left, bottom, size, left + size, bottom + size);
                }
        if (Formats.TryGetValue(extension, out var format)) image.Save(fileName, format);
        else if (plot || extension == ".eps") File.WriteAllText(fileName, text.ToString());
        else throw new WriteAMarkException("Unknown format: " + extension);
    }

    public void Benchmark(string inputFile, string outputDirectory, string format)
    {
        if (!File.Exists(inputFile)) throw new WriteAMarkException("No input file: " + inputFile);
        var watch = System.Diagnostics.Stopwatch.StartNew();
        string[] lines = File.ReadAllLines(inputFile);
        Directory.CreateDirectory(outputDirectory);
        foreach (string line in lines)
        {
            if (!UInt64.TryParse(line, out ulong serialNumber)) throw new WriteAMarkException("No serial number: " + line);
            SaveMarkToFile(serialNumber, Path.Combine(outputDirectory, serialNumber.ToString("D15") + "." + format));
        }
        File.AppendAllText(Path.Combine(outputDirectory, "benchmark.txt"), lines.Length + " marks in " + watch.ElapsedMilliseconds + " ms\n");
    }
}
