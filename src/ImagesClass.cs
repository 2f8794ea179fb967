/*
 * Builds the WPF elements that show photos: downscaled Image controls, and captioned thumbnail
 * tiles that highlight while the mouse is over them. The PutImageWP overloads replace a panel's
 * content with a single image. The System.Drawing helpers read a file's pixel size. Thumbnail
 * captions take the shooting date from SG.GetDate and fall back to the file's last-write time.
 */
namespace SlideShow3
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;

  internal class ImagesClass
  {
    #region --------------------- Methods

    /// <summary>
    /// Builds an Image of the given height whose bitmap is decoded at that height, so a large photo
    /// is not held in memory at full size. The path must be absolute, because the Uri string
    /// constructor rejects relative paths.
    /// </summary>
    public Image GetPhotoImage(string imageFilePath, double imageHeight)
    {
      // Создам BitmapImage
      System.Windows.Controls.Image image = new System.Windows.Controls.Image();
      image.Height = imageHeight;
      image.Margin = new Thickness(10);
      System.Windows.Media.Imaging.BitmapImage bi3 = new System.Windows.Media.Imaging.BitmapImage();
      bi3.BeginInit();
      bi3.UriSource = new Uri(imageFilePath);
      // The height is truncated to whole pixels, so 150.7 decodes at 150. Only one dimension is
      // set, so the width follows the aspect ratio.
      bi3.DecodePixelHeight = (int)imageHeight;
      bi3.EndInit();

      // Создам изображение по BitMapImage
      image.Source = bi3;
      return image;
    }

    /// <summary>
    /// Returns a Border holding a StackPanel, with the thumbnail above a two-line caption made of
    /// the file name and a date.
    /// </summary>
    public UIElement GetPhotoImageP(string imageFilePath, double imageHeight)
    {
      Border border = new Border();
      border.BorderBrush = System.Windows.Media.Brushes.Transparent;
      // The thickness stays at 2 and only the brush changes on hover, so highlighting never shifts
      // the layout.
      border.BorderThickness = new Thickness(2);
      border.Padding = new Thickness(3);

      border.Margin = new Thickness(2);
      border.MouseEnter += new MouseEventHandler(Br_MouseEnter);
      border.MouseLeave += new MouseEventHandler(Br_MouseLeave);

      // Создам ln SP в которую добавлю Image и TextBlock 
      StackPanel sp = new StackPanel();

      // Создам TextBlock
      System.Windows.Controls.TextBlock tb = new System.Windows.Controls.TextBlock();

      System.IO.FileInfo fi = new System.IO.FileInfo(imageFilePath);

      string fileDate;
      DateTime dt = fi.LastWriteTime;

      // Добавлю изображение
      sp.Children.Add(this.GetPhotoImage(imageFilePath, imageHeight));

      // SG.GetDate returns "-" when no shooting date can be read. That has length 1, so the test
      // fails and the caption uses the last-write time instead; any formatted date is longer than
      // 3 characters.
      if (SG.GetDate(fi).Length > 3)
      {
        fileDate = fi.Name + Environment.NewLine + SG.GetDate(fi);
      }
      else
      {
        fileDate = fi.Name + Environment.NewLine + dt.ToLongDateString() + "  " + dt.ToLongTimeString();
      }

      // Добавлю текст
      tb.HorizontalAlignment = HorizontalAlignment.Center;
      tb.TextAlignment = TextAlignment.Center;
      // A line wider than 180 units is cut with an ellipsis, so a long file name does not widen
      // the tile.
      tb.MaxWidth = 180;

      tb.TextTrimming = TextTrimming.CharacterEllipsis;
      tb.Text = fileDate;
      tb.FontSize = 14;

      tb.Foreground = System.Windows.Media.Brushes.White;
      sp.Children.Add(tb);

      // Помещу StackPanel в Border
      border.Child = sp;
      return border;
    }

    private void Sp_MouseDown(object sender, MouseButtonEventArgs e)
    {
      // Получу текущий индекс
      StackPanel sp = (StackPanel)sender;
      Image image = (Image)sp.Children[0];
      string s3 = image.Source.ToString();

      Border border1 = (Border)sp.Parent;
      WrapPanel wp1 = (WrapPanel)border1.Parent;
      int i = wp1.Children.IndexOf(border1);
      SG.ilpf = i;

      sp.MouseDown -= new MouseButtonEventHandler(Sp_MouseDown);
    }

    private void Br_MouseLeave(object sender, MouseEventArgs e)
    {
      // Сброс подсветки
      Border border = (Border)sender;
      border.BorderBrush = System.Windows.Media.Brushes.Transparent;
    }

    private void Br_MouseEnter(object sender, MouseEventArgs e)
    {
      // Подсветка
      Border border = (Border)sender;
      border.BorderBrush = System.Windows.Media.Brushes.Yellow;
    }

    public void PutImageWP(WrapPanel wp, string filePath, double imgHeight)
    {
      // Each PutImageWP overload clears the panel first, so afterwards the panel holds exactly one
      // image.
      wp.Children.Clear();
      wp.HorizontalAlignment = HorizontalAlignment.Left;
      wp.VerticalAlignment = VerticalAlignment.Bottom;
      wp.Children.Add(this.GetPhotoImage(filePath, imgHeight));
    }

    public void PutImageWP(Canvas wp, string filePath, double imgHeight)
    {
      wp.Children.Clear();
      wp.HorizontalAlignment = HorizontalAlignment.Center;
      wp.VerticalAlignment = VerticalAlignment.Center;
      wp.Children.Add(this.GetPhotoImage(filePath, imgHeight));
    }

    /// <summary>
    /// Reads the pixel dimensions through System.Drawing. Disposing the image at the end of the
    /// using block releases the file, which FromFile keeps open while the image is alive.
    /// </summary>
    public void GetImageSize(string filePath, ref double imgWidth, ref double imgHeight)
    {
      // Прочитаю размеры изображения из файла
      using (System.Drawing.Image img = System.Drawing.Image.FromFile(filePath))
      {
        imgWidth = img.Width;
        imgHeight = img.Height;
      }
    }

    /// <summary>
    /// Sized and decoded by width, so the height follows the aspect ratio.
    /// </summary>
    public Image GetPhotoImage(string imageFilePath, double imageWidth, double imageHeight)
    {
      // Создам изображение заданной ширины
      System.Windows.Controls.Image image = new System.Windows.Controls.Image();
      image.Width = imageWidth;
      image.Margin = new Thickness(10);
      System.Windows.Media.Imaging.BitmapImage bi = new System.Windows.Media.Imaging.BitmapImage();
      bi.BeginInit();
      bi.UriSource = new Uri(imageFilePath);
      bi.DecodePixelWidth = (int)imageWidth;
      bi.EndInit();

      image.Source = bi;
      return image;
    }

    public void PutImageWP(WrapPanel wp, string filePath, double imgWidth, double imgHeight)
    {
      wp.Children.Clear();
      wp.HorizontalAlignment = HorizontalAlignment.Center;
      wp.VerticalAlignment = VerticalAlignment.Center;
      wp.Children.Add(this.GetPhotoImage(filePath, imgWidth, imgHeight));
    }

    public void PutImageWP(WrapPanel wp, string filePath, double imgWidth, double imgHeight, int opacity)
    {
      wp.Children.Clear();
      wp.HorizontalAlignment = HorizontalAlignment.Center;
      wp.VerticalAlignment = VerticalAlignment.Center;
      wp.Children.Add(this.GetPhotoImage(filePath, imgWidth, imgHeight));
      // Opacity is set from an int, so within Opacity's 0 to 1 range only 0 (invisible) and 1
      // (fully visible) can be expressed.
      wp.Children[0].Opacity = opacity;
    }

    public double GetImageHeight(string imagePath)
    {
      // Opens and decodes the file on every call, so getting both sizes through GetImageHeight and
      // GetImageWidth reads the file twice, while GetImageSize reads it once.
      using (System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(imagePath))
      {
        return bitmap.Height;
      }
    }

    public double GetImageWidth(string imagePath)
    {
      using (System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(imagePath))
      {
        return bitmap.Width;
      }
    }

    #endregion ---------------------
  }
}
