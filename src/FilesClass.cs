/*
 * Finds the folder to show and lists its image files. GetPhotoDirPath asks the user for a folder
 * and falls back to the Pictures folder. FillPhotoFilesList takes that path and returns the full
 * paths of the top-level files whose extension is in a fixed set.
 */
namespace SlideShow3
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Controls;

  internal class FilesClass
  {
    #region Methods

    public string GetPhotoDirPath()
    {
      string photoPath = null;

      // Создам новый экземпляр диалогового окна выбора пути
      System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();

      // Вызову диалоговое окно выбоа пути
      var result = fbd.ShowDialog();
      // Any result other than OK, such as Cancel or closing the dialog, yields the Pictures
      // folder, so the caller always gets a path.
      if (result != System.Windows.Forms.DialogResult.OK)
      {
        photoPath = System.Environment.GetFolderPath(
          System.Environment.SpecialFolder.MyPictures);
      }
      else
      {
        photoPath = fbd.SelectedPath;
      }

      return photoPath;
    }

    public List<string> FillPhotoFilesList(string photoDirPath)
    {
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

      // Получу список графических файлов папки
      List<string> lpf = new List<string>(
        System.IO.Directory.EnumerateFiles(photoDirPath, "*.*",
          System.IO.SearchOption.TopDirectoryOnly));

      // Удалю из списка все неграфические файлы
      // RemoveAll drops every path for which IsNotGraphicExt returns true, so only the files it
      // returns false for are kept; subfolders were already excluded by TopDirectoryOnly.
      lpf.RemoveAll(IsNotGraphicExt);

      // Arrow cursor
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

      return lpf;
    }

    private bool IsNotGraphicExt(string s)
    {
      // Returns false for a recognised extension and true for anything else. The test is
      // case-insensitive through ToLower, so "A.JPG" and "a.jpeg" are kept.
      if (s.ToLower().EndsWith(".png") == true) return false;
      else if (s.ToLower().EndsWith(".jpg") == true) return false;
      else if (s.ToLower().EndsWith(".jpeg") == true) return false;
      else if (s.ToLower().EndsWith(".tif") == true) return false;
      else if (s.ToLower().EndsWith(".tiff") == true) return false;
      else if (s.ToLower().EndsWith(".ico") == true) return false;
      else if (s.ToLower().EndsWith(".gif") == true) return false;
      else if (s.ToLower().EndsWith(".wmp") == true) return false;
      else if (s.ToLower().EndsWith(".bmp") == true) return false;
      else return true;
    }
    #endregion

  }
}
