/*
 * Runs the program's own classes under Mono. They are internal and the assembly needs WPF, so
 * they are reached by reflection and only the methods that need no WPF are called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using Xunit;

namespace SlideShow3.Tests
{
  /// <summary>
  /// Each test reaches the program's internal classes through the loaded assembly, so no project
  /// reference to internal members is needed.
  /// </summary>
  public class ProgramTests
  {
    static readonly Assembly program = Assembly.Load("SlideShow3");

    // tests/bin/<Configuration>/net48/ (CodeBase, as xunit runs a shadow copy) beside src/bin/<Configuration>/,
    // the program's output.
    static readonly string testDir = Path.GetDirectoryName(new Uri(typeof(ProgramTests).Assembly.CodeBase).LocalPath);
    /// <summary>
    /// Climbs four levels from the test output folder to the repository root, then takes the same
    /// configuration name, so tests/bin/Debug/net48 maps to src/bin/Debug.
    /// </summary>
    static readonly string outputDir = Path.GetFullPath(Path.Combine(testDir, "..", "..", "..", "..",
      "src", "bin", new DirectoryInfo(testDir).Parent.Name));
    /// <summary>
    /// Two levels above src/bin/&lt;Configuration&gt; is the src folder, where MainWindow.xaml and
    /// the .cs sources are read as text.
    /// </summary>
    static readonly string srcDir = Path.Combine(outputDir, "..", "..");

    /// <summary>
    /// Creates the class with its non-public constructor allowed, then picks the public instance
    /// method by name and argument count; Single throws if no overload or more than one matches.
    /// Invoke writes ref and out results back into args.
    /// </summary>
    static object Call(string className, string method, params object[] args)
    {
      Type type = program.GetType("SlideShow3." + className, true);
      object instance = Activator.CreateInstance(type, true);
      MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
        .Single(m => m.Name == method && m.GetParameters().Length == args.Length);
      return info.Invoke(instance, args);
    }

    static Dictionary<string, byte[]> ReadResources()
    {
      var resources = new Dictionary<string, byte[]>();
      // WPF compiles the assembly's resources into this one resource set, keyed by lowercase
      // relative paths; entries whose value is not a stream are skipped.
      using (Stream stream = program.GetManifestResourceStream("SlideShow3.g.resources"))
      using (var reader = new ResourceReader(stream))
      {
        foreach (DictionaryEntry entry in reader)
        {
          var value = entry.Value as Stream;
          if (value == null) continue;
          var bytes = new MemoryStream();
          value.CopyTo(bytes);
          resources[(string)entry.Key] = bytes.ToArray();
        }
      }
      return resources;
    }

    static string NewFolder()
    {
      // A fresh GUID-named folder per call keeps tests from seeing each other's files; the folders
      // are not deleted afterwards.
      string dir = Path.Combine(Path.GetTempPath(), "SlideShow3Tests", Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(dir);
      return dir;
    }

    [Fact]
    public void BrowseListsTheFoldersTopLevelPicturesOnly()
    {
      string dir = NewFolder();
      // Mixed-case extensions check that matching ignores case; the extra names cover no dot, a
      // bare extension and a trailing second extension, and sub/deep.jpg checks that subfolders
      // are not searched.
      string[] pictures = { "a.jpg", "B.JPG", "c.jpeg", "D.Jpeg", "e.png", "f.tif", "g.tiff", "h.ico",
        "i.gif", "j.wmp", "k.bmp" };
      foreach (string name in pictures.Concat(new[] { "notes.txt", "clip.mp4", "jpg", "x.jpg.bak" }))
        File.WriteAllText(Path.Combine(dir, name), "");
      Directory.CreateDirectory(Path.Combine(dir, "sub"));
      File.WriteAllText(Path.Combine(dir, "sub", "deep.jpg"), "");

      var listed = (List<string>)Call("FilesClass", "FillPhotoFilesList", dir);

      // Both sides are sorted, so the listing's order is not part of what is checked.
      Assert.Equal(pictures.Select(n => Path.Combine(dir, n)).OrderBy(p => p),
        listed.OrderBy(p => p));
    }

    [Fact]
    public void PixelSizeIsReadFromTheFile()
    {
      string path = Path.Combine(NewFolder(), "size.png");
      using (var bitmap = new Bitmap(37, 23))
        bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);

      Assert.Equal(37.0, Call("ImagesClass", "GetImageWidth", path));
      Assert.Equal(23.0, Call("ImagesClass", "GetImageHeight", path));
      // The array is passed as is so the two ref or out size arguments come back in it: the 0.0
      // placeholders should read 37.0 and 23.0.
      object[] args = { path, 0.0, 0.0 };
      Call("ImagesClass", "GetImageSize", args);
      Assert.Equal(new object[] { path, 37.0, 23.0 }, args);
    }

    [Fact]
    public void TheWindowsImagesAndStylesAreShipped()
    {
      string xaml = File.ReadAllText(Path.Combine(srcDir, "MainWindow.xaml"));
      Dictionary<string, byte[]> resources = ReadResources();

      var images = Regex.Matches(xaml, "<Image Source=\"([^\"]+)\"").Cast<Match>()
        .Select(m => m.Groups[1].Value).ToList();
      Assert.NotEmpty(images);
      foreach (string image in images)
        Assert.True(resources.ContainsKey(image.ToLowerInvariant().Replace(" ", "%20")), image);

      // Every StaticResource key the window uses must be defined by an x:Key in the same XAML.
      foreach (Match use in Regex.Matches(xaml, "\\{StaticResource (\\w+)\\}"))
        Assert.Contains("x:Key=\"" + use.Groups[1].Value + "\"", xaml);

      // These two images must also be loose files in the output images folder, beside the embedded
      // ones.
      foreach (string image in new[] { "play5.png", "stop.png" })
        Assert.True(File.Exists(Path.Combine(outputDir, "images", image)), image);
    }

    [Fact]
    public void EveryShaderTheEffectsLoadIsShippedAsPs20Bytecode()
    {
      Dictionary<string, byte[]> resources = ReadResources();
      // Collects every distinct shader URI the effect constructors load, lowercased to match
      // resource keys.
      var shaders = Directory.GetFiles(srcDir, "*.cs")
        .SelectMany(f => Regex.Matches(File.ReadAllText(f), "component/(Shaders/\\w+\\.ps)").Cast<Match>())
        .Select(m => m.Groups[1].Value.ToLowerInvariant()).Distinct().ToList();
      Assert.Equal(13, shaders.Count);
      foreach (string shader in shaders)
      {
        Assert.True(resources.ContainsKey(shader), shader);
        byte[] code = resources[shader];
        // Shader bytecode is a run of 32-bit tokens, at least a version token and an end token.
        Assert.True(code.Length % 4 == 0 && code.Length >= 8, shader);
        // 0xFFFF0200 is the pixel shader 2.0 version token, and 0x0000FFFF is the end token.
        Assert.Equal(0xFFFF0200u, BitConverter.ToUInt32(code, 0));
        Assert.Equal(0x0000FFFFu, BitConverter.ToUInt32(code, code.Length - 4));
      }

      // CloudyTransitionEffect loads the cloud texture from the assembly's resources, wherever it runs.
      string cloudy = File.ReadAllText(Path.Combine(srcDir, "CloudyTransitionEffect.cs"));
      string clouds = Regex.Match(cloudy, "component/(Shaders/\\w+\\.png)").Groups[1].Value.ToLowerInvariant();
      Assert.True(resources.ContainsKey(clouds), "cloud texture resource: " + clouds);
      // Every PNG file starts with the bytes 0x89 'P' 'N' 'G'.
      Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, resources[clouds].Take(4));
    }
  }
}
