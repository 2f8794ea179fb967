/*
 * Holds the program's shared static state: the image file list and the index of the shown file,
 * display settings, and the list of transition effects. The instance constructor fills that state,
 * so an SG must be created before static members that use lpf or te are called. Its static methods
 * read screen size and DPI, step the index forward or back with wraparound, pick a random effect
 * index, and read a photo's shooting date from its metadata.
 */
namespace SlideShow3
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;
  using System.Windows;
  using System.Windows.Media.Imaging;

  internal class SG
  {
    #region -------------------------  Code

    /// <summary>
    /// Index values passed to GetDeviceCaps to ask for horizontal and vertical logical pixels per
    /// inch.
    /// </summary>
    public enum DeviceCap
    {
      LOGPIXELSX = 88,
      LOGPIXELSY = 90
    }

    [DllImport("gdi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, ExactSpelling = true)]
    public static extern int GetDeviceCaps(
      IntPtr hDC, // handle to DC
      int nIndex // index of capability
      );

    /// <summary>
    /// Rotation and scale shared across the program; InitTransformData resets them to no rotation
    /// and a 1:1 scale.
    /// </summary>
    public static double angle = 0;
    public static double scaleX = 1.0;
    public static double scaleY = 1.0;

    /// <summary>
    /// Full paths of the images in the chosen folder, and the index in that list of the file on
    /// show.
    /// </summary>
    public static List<string> lpf;
    public static int ilpf;
    public static bool isEffects = false;
    public static bool firstAfterBrowse;
    public static int timerPhoto = 4;
    public static double imgHeight = 600;
    public static int slowDemo = 10;
    public static int middleDemo = 6;
    public static int fastDemo = 2;
    public static bool isAsync = true;
    public static List<TransitionEffect> te;

    public static double GetScreenResolutionY()
    {
      double _resX = 0;
      double _resY = 0;
      double _resX1 = 0;
      double _resY1 = 0;
      double _dpiY = 0;
      double _dpiX = 0;

      GetScreenResolution(ref _resX, ref _resY, ref _resX1, ref _resY1, ref _dpiX, ref _dpiY);
      // PrimaryScreenHeight is in device-independent units, so on a screen 1080 units high this
      // returns 1060; the X method subtracts the same 20.
      return _resY1 - 20;
    }

    public static double GetScreenResolutionX()
    {
      double _resX = 0;
      double _resY = 0;
      double _resX1 = 0;
      double _resY1 = 0;
      double _dpiY = 0;
      double _dpiX = 0;

      GetScreenResolution(ref _resX, ref _resY, ref _resX1, ref _resY1, ref _dpiX, ref _dpiY);
      return _resX1 - 20;
    }

    public static void GetScreenResolution(ref double resX, ref double resY,
 ref double resX1, ref double resY1, ref double dpiX, ref double dpiY)
    {
      System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
      IntPtr desktop = graphics.GetHdc();
      int logPixelsY = GetDeviceCaps(desktop, (int)DeviceCap.LOGPIXELSY);
      int logPixelsX = GetDeviceCaps(desktop, (int)DeviceCap.LOGPIXELSX);
      graphics.ReleaseHdc(desktop);
      graphics.Dispose();
      resX1 = System.Windows.SystemParameters.PrimaryScreenWidth;
      resY1 = System.Windows.SystemParameters.PrimaryScreenHeight;

      dpiX = logPixelsX;
      dpiY = logPixelsY;
      // Converts device-independent units to physical pixels: 1280 units at 144 DPI gives 1280 ×
      // 144 / 96 = 1920.
      resX = resX1 * dpiX / 96;
      resY = resY1 * dpiY / 96;
    }

    public static void InitTransformData()
    {
      angle = 0;
      scaleX = 1.0;
      scaleY = 1.0;
    }

    /// <summary>
    /// Runs on every construction and resets the shared statics, so creating another SG empties the
    /// file list and rebuilds te. GetRandomI returns a position in te, so the order of the Add
    /// calls decides which index maps to which effect.
    /// </summary>
    public SG()
    {
      // Список графических файлов базы
      lpf = new List<string>();

      // Видимый файл базы из списка lpf
      ilpf = 0;

      // Признак первого вызова программы после обработки Browse
      firstAfterBrowse = true;

      // Коллекция возможных вариантов эффектов
      te = new List<TransitionEffect>();
      te.Add(new DropFadeTransitionEffect());
      te.Add(new LeastBrightTransitionEffect());

      // New effects
      te.Add(new BloodTransitionEffect());
      te.Add(new BlindsTransitionEffect());
      te.Add(new SwirlTransitionEffect());
      te.Add(new PixelateOutTransitionEffect());
      te.Add(new WaveTransitionEffect());
      te.Add(new BandedSwirlTransitionEffect());
      te.Add(new LineRevealTransitionEffect());
      te.Add(new SlideInTransitionEffect());
      te.Add(new CircleStretchTransitionEffect());
      te.Add(new CrumbleTransitionEffect());
    }

    // Clear list and fileVariablel
    public static void ClearList()
    {
      ilpf = 0;
      lpf.Clear();
    }

    // Берем имя следущего/предыдущего файла
    public static void GetNextPrevI(int direction)
    {
      // Any non-negative direction moves forward. With 5 files, forward from index 4 wraps to 0,
      // and backward from index 0 wraps to 4.
      if (direction >= 0)
      {
        if (ilpf == lpf.Count - 1) { ilpf = 0; } else { ilpf += 1; }
      }
      else
      {
        if (ilpf == 0)
        {
          ilpf = lpf.Count - 1;
        }
        else
        {
          ilpf -= 1;
        }
      }
    }

    // Случайный индекс эффекта из коллекции te
    public static int GetRandomI()
    {
      // A new Random is seeded from the system clock on each call. Next(te.Count) returns 0
      // through Count − 1, so 0 to 11 for the twelve effects the constructor adds.
      Random rnd = new Random();
      return rnd.Next(te.Count);
    }

    #endregion

    public static string GetDate(System.IO.FileInfo f)
    {
      // Opens the file read-only while still letting others read it; the using block closes it on
      // every return path.
      using (System.IO.FileStream fileStream = new System.IO.FileStream(f.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
      {
        string pd = "-";
        BitmapSource bitmapSource;
        try
        {
          bitmapSource = BitmapFrame.Create(fileStream);
        }
        catch
        {
          // A file that cannot be decoded as an image yields "-" instead of an exception.
          return "-";
        }
        var metadata = (BitmapMetadata)bitmapSource.Metadata;
        if (metadata != null)
        {
          pd = metadata.DateTaken;
          // When the metadata has no date taken, DateTaken is null and Convert.ToDateTime returns
          // DateTime.MinValue, which the next line maps to "-".
          DateTime dt = Convert.ToDateTime(pd);
          if (dt == DateTime.MinValue) return "-";
          pd = dt.ToLongDateString() + " " + dt.ToLongTimeString();
        }
        else
        {
          pd = "-";
        }

        return pd;
      }
    }
  }
}
