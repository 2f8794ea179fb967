/*
 * Runs a photo viewer window. Browsing fills SG.lpf with image paths from a chosen folder and adds
 * one thumbnail per path to wp0. Clicking a thumbnail, or one of the click zones on wp1, sets
 * SG.ilpf and shows that single image in wp1. The play button runs a DispatcherTimer slideshow,
 * with an optional animated transition per slide. Play state lives only in the play button's image
 * (play5.png when stopped, stop.png when playing): IsGoStopPlay reads it, and most commands run
 * only while it reports stopped. Rotation and the scale slider act on wp1's first child through
 * one shared TransformGroup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace SlideShow3
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Timer that adds thumbnails one per tick when SG.isAsync is set; it is recreated on every
        /// PutBrowseAsync call.
        /// </summary>
        private DispatcherTimer dtt;
        private ImagesClass ic;
        /// <summary>
        /// photoCount and photoCurrent track that incremental load: the list length at start and
        /// the index of the last thumbnail added.
        /// </summary>
        private int photoCount;
        private int photoCurrent;
        private DispatcherTimer dt;
        private bool isHelp = false;
        private bool isPlay = false;
        /// <summary>
        /// Set only while a Left Shift drag started in gr0_MouseLeftButtonDown is in progress;
        /// cleared on button up.
        /// </summary>
        protected bool isDragging;
        /// <summary>
        /// Mouse position at the start of a drag, relative to the window; the drag offset is
        /// measured from it.
        /// </summary>
        private Point clickPosition;
        private Point upPosition;

        /// <summary>
        /// Slideshow timer; null while stopped, so each GoGoPlay builds a fresh timer and
        /// subscribes Dtsh_Tick to it once.
        /// </summary>
        private DispatcherTimer dtsh;
        /// <summary>
        /// Index into SG.te of the transition used by the current GoEffects step.
        /// </summary>
        private int countE;
        

        double angle = 0; // Угол поворота изображения
        double deltaAngle = 10; // Дискрет угла поворота
        double scalex = 1; //Масштаб изображения
        double scaley = 1;
        double deltaScale = 0.1; // Дискрет установки масштаба
        /// <summary>
        /// Built once in the constructor and assigned to each displayed image, so rotation state is
        /// shared rather than kept per image; rotation comes before scale in the group.
        /// </summary>
        TransformGroup trGrp; // Группы трансформаций, которые будут применяться к изображениям
        RotateTransform trRot; // Поворот
        ScaleTransform trScl; // Масштаб

        double delta = -20;
        public MainWindow()
        {
            InitializeComponent();
            // Shows the full OS name in tbOSName.
            OSVersionInfo osInfo = OSVersionInfo.GetOSVersionInfo();
            tbOSName.AppendText(osInfo.FullName);
            SG sG = new SG();
            // The two panels have their own click handlers: wp0 opens the clicked thumbnail, wp1
            // moves between images by click zone.
            wp0.MouseLeftButtonDown += Wp0_MouseLeftButtonDown;
            wp1.MouseLeftButtonDown += Wp1_MouseLeftButtonDown;
            trRot = new RotateTransform(0);
            trScl = new ScaleTransform(1, 1);
            // The group is created once here; RotateImageInit and the rotate buttons only change
            // trRot's angle and centre and reattach trGrp.
            trGrp = new TransformGroup();
            trGrp.Children.Add(trRot);
            trGrp.Children.Add(trScl);
        }

        /// <summary>
        /// Picks the image to show from where wp1 was clicked. Within 50 px of the top it jumps to
        /// index 0, and within 50 px of the bottom it jumps to the last index. Otherwise it passes
        /// +1 (right half) or -1 (left half) to SG.GetNextPrevI. Example with a 1920x1080
        /// resolution: Y=30 gives the first file, Y=1040 (at least 1030) gives the last, and Y=500
        /// with X=1200 (at least 960) passes +1. GoGoPlay detaches this handler during a slideshow,
        /// and StopPlay attaches it again.
        /// </summary>
        private void Wp1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (isPlay) return;
            // With Left Shift held the click is left to the drag handlers on gr0.
            if (Keyboard.IsKeyDown(Key.LeftShift)) return;
            wp0.Visibility = Visibility.Hidden;
            wp1.Visibility = Visibility.Visible;
            filesList.IsEnabled = true;
            wp1.Children.Clear();
            Point point = e.GetPosition(this);
            if (point.Y <= 50) SG.ilpf = 0;
            else if (point.Y >= SG.GetScreenResolutionY() - 50) SG.ilpf = SG.lpf.Count - 1;
            else if (point.X >= SG.GetScreenResolutionX() / 2) SG.GetNextPrevI(1);
            else SG.GetNextPrevI(-1);
            ImagesClass iC = new ImagesClass();
            iC.PutImageWP(wp1, SG.lpf[SG.ilpf], SG.GetScreenResolutionY());
            // A new image starts with the slider and rotate buttons hidden and zero rotation.
            ScaleImageInit();
            RotateImageInit();
        }

        /// <summary>
        /// Opens the clicked thumbnail in the single-image view. The clicked Image is expected to
        /// sit in a StackPanel inside a Border that is a direct child of wp0. The Border's position
        /// among wp0's children is used as the SG.ilpf index. That works because thumbnails are
        /// added in the same order as SG.lpf, both in the foreach in DoBrowse and in the sequential
        /// timer load.
        /// </summary>
        private void Wp0_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            WrapPanel wp = sender as WrapPanel;
            Image img = e.Source as Image;
            // Reading the source throws when the click did not land on an Image with a Source (img
            // or Source is null), and the handler then quietly ignores the click.
            try
            {
                String s = img.Source.ToString();
            }
            catch
            {
                return;
            }
            StackPanel sp = img.Parent as StackPanel;
            Border bdr = sp.Parent as Border;
            int n = wp.Children.IndexOf(bdr);
            SG.ilpf = n;
            ImagesClass iC = new ImagesClass();
            wp0.Visibility = Visibility.Hidden;
            wp1.Visibility = Visibility.Visible;
            filesList.IsEnabled = true;
            // The image is sized to the primary screen height less 20.
            iC.PutImageWP(wp1, SG.lpf[SG.ilpf], System.Windows.SystemParameters.PrimaryScreenHeight - 20);
        }

        private void Wp0_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show(sender.ToString());
            WrapPanel wp = sender as WrapPanel;
            MessageBox.Show(wp.Name.ToString());
        }

        private void bBrowse_Click(object sender, RoutedEventArgs e)
        {
            DoBrowse();
        }

        /// <summary>
        /// Resets the viewer and loads a folder; it does nothing while a slideshow plays. The index
        /// goes to 0 and the slider and rotate controls are hidden before the old thumbnails are
        /// cleared. FilesClass returns null for the folder or for the list on failure, and each
        /// null shows its own error while wp0 stays empty.
        /// </summary>
        private void DoBrowse()
        {
            if (!IsGoStopPlay()) return;
            scv0.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            bPrint.IsEnabled = true;
            SG.ilpf = 0;
            // The control panel is dimmed to 0.1 and lit to full only while the mouse is over it,
            // through the handlers subscribed below.
            controls.Opacity = 0.1;
            ScaleImageInit();
            RotateImageInit();
            wp0.Children.Clear();
            wp0.Visibility = Visibility.Visible;
            FilesClass fc = new FilesClass();
            String photoDirPath = fc.GetPhotoDirPath();
            if (photoDirPath == null)
            {
                MessageBox.Show("Ошибка при определении папки с графическими файлами" + Environment.NewLine + "Выберите другую папку");
            }
            else
            {
                SG.lpf = fc.FillPhotoFilesList(photoDirPath);
                if (SG.lpf == null)
                {
                    MessageBox.Show("Ошибка при заполнении списка с путями к графическим файлам" + Environment.NewLine + "Выберите другую папку");
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    ImagesClass imgC = new ImagesClass();
                    wp.VerticalAlignment = VerticalAlignment.Top;
                    // The synchronous branch builds every thumbnail before returning.
                    // PutBrowseAsync adds them one per timer tick so the window keeps responding
                    // while a large folder loads.
                    if (SG.isAsync)
                    {
                        PutBrowseAsync();
                    }
                    else
                    {
                        foreach (string f in SG.lpf)
                        {
                            wp0.Children.Add(imgC.GetPhotoImageP(f, 100));
                        }
                    }
                    // These subscriptions are added on every successful browse; both handlers
                    // assign fixed opacities, so the extra copies only repeat the same value.
                    controls.MouseLeave += Controls_MouseLeave;
                    controls.MouseEnter += Controls_MouseEnter;
                    wp1.Children.Clear();
                }
            }
        }
        /// <summary>
        /// Adds the first thumbnail at once and the remaining ones from Dtt_Tick. For an empty list
        /// it returns before the timer starts, so nothing is added.
        /// </summary>
        private void PutBrowseAsync()
        {
            ic = new ImagesClass();
            dtt = new DispatcherTimer();

            photoCount = SG.lpf.Count;
            photoCurrent = 0;
            if (!(photoCount > 0)) return;

            wp0.Children.Add(ic.GetPhotoImageP(SG.lpf[photoCurrent], 100));
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            dtt.Tick += new EventHandler(Dtt_Tick);
            // A 5 ms interval; each tick yields to the dispatcher between thumbnails.
            dtt.Interval = new TimeSpan(0, 0, 0, 0, 5);
            dtt.Start();
        }
        /// <summary>
        /// Adds one thumbnail per tick until the last index is reached, then stops and restores the
        /// default cursor. Example with 3 files: PutBrowseAsync adds index 0, tick 1 adds 1, tick 2
        /// adds 2, and on tick 3 the test 2 &lt; 2 fails and the timer stops.
        /// </summary>
        private void Dtt_Tick(object sender, EventArgs e)
        {
            if (!(photoCurrent < photoCount - 1))
            {
                dtt.Stop();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            else
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                photoCurrent++;
                wp0.Children.Add(ic.GetPhotoImageP(SG.lpf[photoCurrent], 100));
            }
        }
        private void Controls_MouseLeave(object sender, MouseEventArgs e)
        {
            controls.Opacity = 0.1;
        }

        private void Controls_MouseEnter(object sender, MouseEventArgs e)
        {
            controls.Opacity = 1;
        }

        private void bExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void bPlay_Click(object sender, RoutedEventArgs e)
        {
            GoStopPlay();
        }
        /// <summary>
        /// Shows the current image at its own pixel height, as reported by GetImageHeight, instead
        /// of screen height. The horizontal scrollbar is enabled so a wide image can be scrolled.
        /// It runs only while stopped and only when wp1 holds exactly one child.
        /// </summary>
        private void bSett_Click(object sender, RoutedEventArgs e)
        {
            if (!IsGoStopPlay()) return;
            if (!(wp1.Children.Count == 1)) return;
            ScaleImageInit();
            RotateImageInit();
            ImagesClass ic = new ImagesClass();
            double h = ic.GetImageHeight(SG.lpf[SG.ilpf]);
            wp1.Children.Clear();
            scv0.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            wp.VerticalAlignment = VerticalAlignment.Center;
            ic.PutImageWP(wp1, SG.lpf[SG.ilpf], h);
        }
        private void bProper_Click(object sender, RoutedEventArgs e)
        {
            DoProper();
        }
        private void DoPlay(bool isPlay)
        {
            if (!(SG.lpf.Count > 0))
            {
                MessageBox.Show("Выберите другую папку");
                return;
            }
            if (isPlay)
            {
                filesList.IsEnabled = false;
                speedHeader.IsEnabled = false;
                miEff.IsEnabled = false;
                filesList.Visibility = Visibility.Hidden;
                speedHeader.Visibility = Visibility.Hidden;
                miEff.Visibility = Visibility.Hidden;
                if (miEff.IsChecked)
                {
                    MessageBox.Show("Эффекты в стадии разработки");

                    Image imgC = new Image();
                    imgC.Width = 40;
                    filesList.IsEnabled = true;
                    speedHeader.IsEnabled = true;
                    miEff.IsEnabled = true;
                    filesList.Visibility = Visibility.Visible;
                    speedHeader.Visibility = Visibility.Visible;
                    miEff.Visibility = Visibility.Visible;
                    BitmapImage bmpStop = new BitmapImage();
                    bmpStop.BeginInit();
                    bmpStop.UriSource = new Uri("images\\play5.png", UriKind.Relative);
                    bmpStop.EndInit();
                    imgC.Source = bmpStop;
                    bPlay.Content = imgC;
                    isPlay = false;
                }
                else
                {
                    if (dt == null)
                    {
                        dt = new DispatcherTimer();
                    }
                    dt.Interval = GetTimerInterval();
                    dt.Tick += new EventHandler(Dt_Tick);
                    wp0.Visibility = Visibility.Hidden;
                    wp1.Children.Clear();
                    ImagesClass imgC = new ImagesClass();
                    wp1.HorizontalAlignment = HorizontalAlignment.Center;
                    wp1.VerticalAlignment = VerticalAlignment.Center;
                    imgC.PutImageWP(wp1, SG.lpf[SG.ilpf], SG.GetScreenResolutionY());
                    dt.Start();
                }
            }
            else
            {

                if (dt != null)
                {
                    dt.Stop();
                    dt = null;

                    filesList.IsEnabled = true;
                    speedHeader.IsEnabled = true;
                    miEff.IsEnabled = true;
                    filesList.Visibility = Visibility.Visible;
                    speedHeader.Visibility = Visibility.Visible;
                    miEff.Visibility = Visibility.Visible;
                    MessageBox.Show("dt: null");
                }
                else MessageBox.Show("else dt: null");
            }
        }

        private void Dt_Tick(object sender, EventArgs e)
        {
            ImagesClass imgC = new ImagesClass();
            wp1.HorizontalAlignment = HorizontalAlignment.Center;
            wp1.VerticalAlignment = VerticalAlignment.Center;
            SG.GetNextPrevI(1);
            imgC.PutImageWP(wp1, SG.lpf[SG.ilpf], SG.GetScreenResolutionY());
        }
        /// <summary>
        /// The speed items are checked in the order slow, middle, fast, and the middle value is
        /// used when none is checked; SetSpeedFlag normally keeps exactly one checked.
        /// </summary>
        private TimeSpan GetTimerInterval()
        {
            if (speedSlow.IsChecked) return TimeSpan.FromSeconds(SG.slowDemo);
            else if (speedMiddle.IsChecked) return TimeSpan.FromSeconds(SG.middleDemo);
            else if (speedFast.IsChecked) return TimeSpan.FromSeconds(SG.fastDemo);
            else return TimeSpan.FromSeconds(SG.middleDemo);
        }
        /// <summary>
        /// Prints the visible single-image panel as a visual. The empty-list test comes first
        /// because SG.lpf[SG.ilpf] is read before the visibility check. The print job description
        /// is the file path followed by "Print".
        /// </summary>
        private void DoPrint()
        {
            if (SG.lpf.Count == 0) return;
            if (!IsGoStopPlay()) return;
            PrintDialog printDialog = new PrintDialog();
            string fi = SG.lpf[SG.ilpf];
            if (wp1.Children.Count > 0 && wp1.Visibility == Visibility.Visible)
            {
                if (printDialog.ShowDialog() == true)
                {
                    printDialog.PrintVisual(wp1, fi + "Print");
                }
            }
        }
        /// <summary>
        /// Toggles the help canvas canv1. Whichever panels are visible are dimmed to 0.2 while help
        /// shows and restored to 1 when it hides.
        /// </summary>
        private void DoHelp()
        {
            if (isHelp)
            {
                isHelp = false;
                canv1.Visibility = Visibility.Hidden;
                if (wp1.Visibility == Visibility.Visible)
                {
                    wp1.Opacity = 1;
                }
                if (wp0.Visibility == Visibility.Visible)
                {
                    wp0.Opacity = 1;
                }
            }
            else
            {
                isHelp = true;
                canv1.Visibility = Visibility.Visible;
                if (wp1.Visibility == Visibility.Visible)
                {
                    wp1.Opacity = 0.2;
                }
                if (wp0.Visibility == Visibility.Visible)
                {
                    wp0.Opacity = 0.2;
                }
            }
        }
        /// <summary>
        /// Shows the file name, the pixel width x height from ImagesClass and the value of
        /// SG.GetDate for the current file. It runs only while stopped and with a single image in
        /// wp1.
        /// </summary>
        private void DoProper()
        {
            if (!IsGoStopPlay()) return;
            if (!(wp1.Children.Count == 1)) return;
            ImagesClass ic = new ImagesClass();
            System.IO.FileInfo fi = new System.IO.FileInfo(SG.lpf[SG.ilpf]);
            MessageBox.Show(fi.Name + Environment.NewLine
                + "Размер: " + ic.GetImageWidth(fi.FullName) + " x " + ic.GetImageHeight(fi.FullName) + Environment.NewLine
                + "Дата съёмки: " + SG.GetDate(fi));
        }
        private void DoSettings()
        {

        }
        private void DoSettings(double X, double Y)
        {
        }
        /// <summary>
        /// With Left Shift held this starts a drag: it records the window-relative click point and
        /// captures the mouse, so move and up events keep reaching this element outside its bounds.
        /// Without Shift it redraws the current image at SG.imgHeight, unless SG.ilpf is negative,
        /// and clears SG.firstAfterBrowse.
        /// </summary>
        private void gr0_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.LeftShift))
            {
                isDragging = true;
                var draggableControl = sender as UIElement;
                clickPosition = e.GetPosition(this);
                draggableControl.CaptureMouse();
            }
            else
            {
                if (SG.ilpf < 0) return;
                ImagesClass imgC = new ImagesClass();
                imgC.PutImageWP(wp1, SG.lpf[SG.ilpf], SG.imgHeight);
                SG.firstAfterBrowse = false;
            }

        }
        /// <summary>
        /// Ends a drag only if one was started, releasing the mouse capture taken on button down.
        /// </summary>
        private void gr0_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!isDragging) return;
            isDragging = false;
            var draggable = sender as UIElement;
            upPosition = e.GetPosition(this);
            draggable.ReleaseMouseCapture();
        }
        /// <summary>
        /// Moves the element by a TranslateTransform equal to the pointer's travel since the click;
        /// the drag stops following once Left Shift is released. Example: a click at (100,50) and a
        /// move to (130,70) give X=30, Y=20. The offset is not accumulated across drags, so each
        /// new drag starts again from zero offset.
        /// </summary>
        private void gr0_MouseMove(object sender, MouseEventArgs e)
        {
            if (!Keyboard.IsKeyDown(Key.LeftShift)) return;
            var draggableControl = sender as UIElement;
            if (isDragging && draggableControl != null)
            {
                Point currentPosition = e.GetPosition(this.Parent as UIElement);
                var transform = draggableControl.RenderTransform as TranslateTransform;
                if (transform == null)
                {
                    transform = new TranslateTransform();
                    draggableControl.RenderTransform = transform;
                }
                transform.X = currentPosition.X - clickPosition.X;
                transform.Y = currentPosition.Y - clickPosition.Y;
            }
        }

        /// <summary>
        /// The play button toggles: it starts the slideshow when the button shows play5.png and
        /// stops it otherwise.
        /// </summary>
        private void GoStopPlay()
        {
            if (IsGoStopPlay())
            {
                GoGoPlay();
            }
            else
            {
                StopPlay();
            }
        }
        /// <summary>
        /// Reads play state from the play button's image, which SetInterfacePlay and
        /// SetInterfaceStop swap. It returns true when stopped (play5.png) and false when playing
        /// (stop.png). Any other source shows an error and also returns false, so guarded commands
        /// treat it as playing. bPlay.Content must be an Image with a Source.
        /// </summary>
        private Boolean IsGoStopPlay()
        {
            Image imgC = bPlay.Content as Image;
            String imgSrc = imgC.Source.ToString();
            if (imgSrc.EndsWith("play5.png"))
            {
                return true;
            }
            else if (imgSrc.EndsWith("stop.png"))
            {
                return false;
            }
            else
            {
                MessageBox.Show("Ошибка при инициации Воспроизведения Останова");
                return false;
            }
        }
        /// <summary>
        /// Starts the slideshow if the list is not empty. It detaches the zone click handler, sets
        /// the interval from the speed menu and switches the button to stop. Then it shows the
        /// current slide and starts the timer.
        /// </summary>
        private void GoGoPlay()
        {
            if (!(SG.lpf.Count > 0))
            {
                MessageBox.Show("Выберите другую папку");
                return;
            }
            wp1.MouseLeftButtonDown -= Wp1_MouseLeftButtonDown;
            // A timer is created only when dtsh is null; StopPlay nulls it, so Tick is subscribed
            // once per timer.
            if (dtsh == null)
            {
                dtsh = new DispatcherTimer();
            }
            dtsh.Interval = GetTimerInterval();
            dtsh.Tick += new EventHandler(Dtsh_Tick);
            SetInterfacePlay();
            PutCurrentSlide();
            // PutCurrentSlide ended with GetNextPrevI(1); with effects on, the -1 call is paired
            // with it so the first GoEffects starts from the same SG.ilpf that was just shown.
            if (miEff.IsChecked) {
                SG.GetNextPrevI(-1);
            }
            ScaleImageInit();
            RotateImageInit();
            dtsh.Start();
        }

        /// <summary>
        /// miEff.IsChecked, not SG.isEffects, chooses per tick between an animated transition and a
        /// plain slide change.
        /// </summary>
        private void Dtsh_Tick(object sender, EventArgs e)
        {
            if (miEff.IsChecked)
            {
                GoEffects();
            }
            else
            {
                PutCurrentSlide();
            }
        }
        /// <summary>
        /// Must only run while playing, because dtsh is dereferenced before it is cleared. It swaps
        /// the button back to play, which is the state IsGoStopPlay reports, and reattaches the
        /// zone click handler. With effects checked, wp1.Effect is replaced by a new Init instance.
        /// </summary>
        private void StopPlay()
        {
            dtsh.Stop();
            SetInterfaceStop();
            dtsh = null;
            wp1.MouseLeftButtonDown += Wp1_MouseLeftButtonDown;
            if (miEff.IsChecked) {
                Init eff = new Init();
                wp1.Effect = eff;
            }
        }
        /// <summary>
        /// Putting stop.png on the button is what marks the application as playing for
        /// IsGoStopPlay; the effects, speed and file-list items are hidden during playback.
        /// </summary>
        private void SetInterfacePlay()
        {
            Image img = new Image();
            img.Width = 40;
            BitmapImage bmpStop = new BitmapImage();
            bmpStop.BeginInit();
            bmpStop.UriSource = new Uri("images\\stop.png", UriKind.Relative);
            bmpStop.EndInit();
            img.Source = bmpStop;
            bPlay.Content = img;
            miEff.Visibility = Visibility.Hidden;
            speedHeader.Visibility = Visibility.Hidden;
            filesList.Visibility = Visibility.Hidden;

        }
        /// <summary>
        /// Putting play5.png back marks the stopped state and shows and enables the menu items
        /// again.
        /// </summary>
        private void SetInterfaceStop()
        {
            Image img = new Image();
            img.Width = 40;
            BitmapImage bmpStop = new BitmapImage();
            bmpStop.BeginInit();
            bmpStop.UriSource = new Uri("images\\play5.png", UriKind.Relative);
            bmpStop.EndInit();
            img.Source = bmpStop;
            bPlay.Content = img;
            miEff.Visibility = Visibility.Visible;
            speedHeader.Visibility = Visibility.Visible;
            filesList.Visibility = Visibility.Visible;
            filesList.IsEnabled = true;
        }
        /// <summary>
        /// Shows SG.lpf[SG.ilpf] centred at screen-resolution height, then calls
        /// SG.GetNextPrevI(1), so the index moves on after each display rather than before it.
        /// </summary>
        private void PutCurrentSlide()
        {
            wp0.Visibility = Visibility.Hidden;
            wp1.Visibility = Visibility.Visible;
            wp1.Children.Clear();
            ImagesClass imgC = new ImagesClass();
            wp1.HorizontalAlignment = HorizontalAlignment.Center;
            wp1.VerticalAlignment = VerticalAlignment.Center;
            imgC.PutImageWP(wp1, SG.lpf[SG.ilpf], SG.GetScreenResolutionY());
            SG.GetNextPrevI(1);
        }
        /// <summary>
        /// Runs one animated transition. The timer stops first so no tick fires during the 1500 ms
        /// animation; Da_Completed restarts it. The current image becomes OldImage and the image
        /// after a GetNextPrevI(1) call becomes Input. GetNextPrevI(-1) then returns the index
        /// before Input is set. The chosen SG.te entry becomes wp1.Effect, and its ProgressProperty
        /// is animated from 0 to 1 with equal acceleration and deceleration.
        /// </summary>
        private void GoEffects()
        {
            dtsh.Stop();
            countE = SG.GetRandomI();
            ImagesClass imgC = new ImagesClass();
            double wI = 0;
            double hI = 0;
            imgC.GetImageSize(SG.lpf[SG.ilpf], ref wI, ref hI);
            double hS = SG.GetScreenResolutionY();
            double wS = hI * wI / hS;
            VisualBrush visBrC = new VisualBrush(imgC.GetPhotoImage(SG.lpf[SG.ilpf], hS));
            // Viewbox (0,0,1,1) in relative units makes each brush show its whole image, whatever
            // its pixel size.
            visBrC.Viewbox = new Rect(0, 0, 1, 1);
            visBrC.ViewboxUnits = BrushMappingMode.RelativeToBoundingBox;
            SG.te[countE].OldImage = visBrC;
            SG.GetNextPrevI(1);
            imgC.GetImageSize(SG.lpf[SG.ilpf], ref wI, ref hI);
            wS = hI * wI / hS;
            VisualBrush visBrN = new VisualBrush(imgC.GetPhotoImage(SG.lpf[SG.ilpf], hS));
            visBrN.Viewbox = new Rect(0, 0, 1, 1);
            visBrN.ViewboxUnits = BrushMappingMode.RelativeToBoundingBox;
            SG.GetNextPrevI(-1);
            SG.te[countE].Input = visBrN;
            wp1.Effect = SG.te[countE];
            DoubleAnimation da = new DoubleAnimation();
            da.From = 0;
            da.To = 1;
            da.FillBehavior = FillBehavior.HoldEnd;
            da.AccelerationRatio = 0.5;
            da.DecelerationRatio = 0.5;
            da.Duration = TimeSpan.FromMilliseconds(1500);
            da.Completed += Da_Completed;
            SG.te[countE].BeginAnimation(TransitionEffect.ProgressProperty, da);
        }
        /// <summary>
        /// When play5.png shows again the slideshow was stopped during the animation, so the timer
        /// is not restarted. Otherwise the index moves on and the new current image is shown in
        /// place of the effect's end frame. The timer then starts again with the interval and
        /// handler it already had.
        /// </summary>
        private void Da_Completed(object sender, EventArgs e)
        {
            if (IsGoStopPlay()) return;
            ImagesClass imgC = new ImagesClass();
            SG.GetNextPrevI(1);
            countE = SG.GetRandomI();
            wp1.Background = Brushes.Transparent;
            imgC.PutImageWP(wp1, SG.lpf[SG.ilpf], SG.GetScreenResolutionY());
            if (dtsh == null)
            {
                dtsh = new DispatcherTimer();
            }
            dtsh.Start();
        }
        private void MakeButtonsDisable()
        {
            bPlay.IsEnabled = false;
            bPrint.IsEnabled = false;
        }
        private void MakeButtonsEnable()
        {
            bPlay.IsEnabled = true;
            bPrint.IsEnabled = true;
        }

        private void canvb_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Flips the clicked item's check mark; any item using this handler behaves as a plain
        /// toggle.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            if (mi.IsChecked)
                mi.IsChecked = false;
            else
                mi.IsChecked = true;
        }
        /// <summary>
        /// Toggles effects only while stopped, keeping SG.isEffects in step with the menu check
        /// mark.
        /// </summary>
        private void miEff_Click(object sender, RoutedEventArgs e)
        {
            if (!IsGoStopPlay()) return;
            MenuItem mi = (MenuItem)sender;
            if (mi.IsChecked)
            {
                mi.IsChecked = false;
                SG.isEffects = false;
            }
            else
            {
                mi.IsChecked = true;
                SG.isEffects = true;
            }
        }
        private void speedSlow_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            SetSpeedFlag(mi);
        }

        private void speedMiddle_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            SetSpeedFlag(mi);
        }

        private void speedFast_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            SetSpeedFlag(mi);
        }
        /// <summary>
        /// Makes the speed items act as a radio group by item Name: the clicked one is checked and
        /// the other two are cleared. Clicking the item that is already checked returns early, so
        /// one stays checked. Another name leaves all three unchanged.
        /// </summary>
        private void SetSpeedFlag(MenuItem mi)
        {
            if (mi.Name == "speedSlow")
            {
                if (mi.IsChecked) return;
                mi.IsChecked = true;
                speedMiddle.IsChecked = false;
                speedFast.IsChecked = false;
            }
            else if (mi.Name == "speedMiddle")
            {
                if (mi.IsChecked) return;
                mi.IsChecked = true;
                speedSlow.IsChecked = false;
                speedFast.IsChecked = false;
            }
            else if (mi.Name == "speedFast")
            {
                if (mi.IsChecked) return;
                mi.IsChecked = true;
                speedSlow.IsChecked = false;
                speedMiddle.IsChecked = false;
            }
        }

        private void wp1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show("LeftButtonDown!!!");
        }

        /// <summary>
        /// Returns to the thumbnail view. The file-list item disables itself until an image is
        /// opened again, since both open handlers re-enable it.
        /// </summary>
        private void filesList_Click(object sender, RoutedEventArgs e)
        {
            wp1.Visibility = Visibility.Hidden;
            wp0.Visibility = Visibility.Visible;
            wp.VerticalAlignment = VerticalAlignment.Top;
            scv0.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            filesList.IsEnabled = false;
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// While stopped, toggles the scale slider. When showing it with a single image, the slider
        /// starts at the panel's current height and ranges from one fifth to three times the
        /// image's pixel height. Example: a 3000 px tall image gives the range 600 to 9000.
        /// </summary>
        private void bScale_Click(object sender, RoutedEventArgs e)
        {
            if (!IsGoStopPlay()) return;
            if (sl0.IsVisible)
            {
                ScaleImageInit();
            }
            else
            {
                sl0.Visibility = Visibility.Visible;
                if (wp1.Children.Count == 1)
                {
                    wp.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    wp.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    scv0.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                    ImagesClass imgC = new ImagesClass();
                    sl0.Value = wp1.ActualHeight;
                    sl0.Maximum = imgC.GetImageHeight(SG.lpf[SG.ilpf]) * 3;
                    sl0.Minimum = imgC.GetImageHeight(SG.lpf[SG.ilpf]) / 5;
                }
            }
        }

        /// <summary>
        /// Resetting scale only hides the slider; the image keeps any height already set through
        /// sl0_ValueChanged.
        /// </summary>
        private void ScaleImageInit()
        {
            sl0.Visibility = Visibility.Hidden;
        }

        private void ScaleImage()
        {
        }

        /// <summary>
        /// While stopped, toggles the two rotate buttons; hiding them also resets the rotation
        /// through RotateImageInit.
        /// </summary>
        private void bRotate_Click(object sender, RoutedEventArgs e)
        {
            if (!IsGoStopPlay()) return;
            if (bLRotate.IsVisible)
            {
                RotateImageInit();
            }
            else
            {
                bLRotate.Visibility = Visibility.Visible;
                bRRotate.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Hides the rotate buttons, moves the pivot to wp1's current centre and sets the angle to
        /// 0. It reattaches the shared group to the first child, so the reset reaches whatever
        /// image is now shown.
        /// </summary>
        private void RotateImageInit()
        {
            bLRotate.Visibility = Visibility.Hidden;
            bRRotate.Visibility = Visibility.Hidden;
            trRot.CenterX = wp1.ActualWidth / 2;
            trRot.CenterY = wp1.ActualHeight / 2;
            angle = 0;
            trRot.Angle = angle;
            if (wp1.Children.Count > 0)
                wp1.Children[0].RenderTransform = trGrp;
        }
        private void bPrint_Click(object sender, RoutedEventArgs e)
        {
            DoPrint();
        }

        private void bPrint_MouseEnter(object sender, MouseEventArgs e)
        {
            
        }
        private void bHelp_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void bHelp_MouseEnter(object sender, MouseEventArgs e)
        {
            
        }
        
        /// <summary>
        /// Sets the single image's height straight from the slider value; the cast requires wp1's
        /// only child to be an Image.
        /// </summary>
        private void sl0_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!(wp1.Children.Count == 1)) return;
            Image img = (Image)wp1.Children[0];
            img.Height = sl0.Value;
        }

        /// <summary>
        /// Adds deltaAngle (10 degrees) about wp1's centre. A positive RotateTransform angle turns
        /// clockwise in WPF, so three clicks reach 30 degrees clockwise. The centre is taken again
        /// on each click because the panel size may have changed.
        /// </summary>
        private void bLRotate_Click(object sender, RoutedEventArgs e)
        {
            if (wp1.Children.Count == 1)
            {
                trRot.CenterX = wp1.ActualWidth / 2;
                trRot.CenterY = wp1.ActualHeight / 2;

                angle += deltaAngle;
                trRot.Angle = angle;
                wp1.Children[0].RenderTransform = trGrp;
            }
        }

        /// <summary>
        /// Subtracts deltaAngle, turning the image counterclockwise by 10 degrees per click around
        /// wp1's current centre.
        /// </summary>
        private void bRRotate_Click(object sender, RoutedEventArgs e)
        {
            if (wp1.Children.Count == 1)
            {
                trRot.CenterX = wp1.ActualWidth / 2;
                trRot.CenterY = wp1.ActualHeight / 2;

                angle -= deltaAngle;
                trRot.Angle = angle;
                wp1.Children[0].RenderTransform = trGrp;
            }
        }



        private void bHelp_Click(object sender, RoutedEventArgs e)
        {
            DoHelp();
        }
    }

}
