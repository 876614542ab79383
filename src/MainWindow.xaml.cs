/*
 * Runs a colouring page: a palette button sets the current colour and shows a brush image that
 * follows the pointer instead of the cursor, and clicking a shape in Layer_1 fills it with that
 * colour. When every child of Layer_1 is non-white, a praise message and the mon3 panel appear,
 * and background threads hide them after fixed delays. Refresh is the shared reset for the shapes,
 * the brush and the cursor, while the Next and Finish buttons and the completion timer switch the
 * mon1, mon2 and mon3 panels.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Threading;
using System.Media;
using И2_3.Properties;


namespace И2_3
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainPage : Page
    {
        /// <summary>
        /// Black here means no colour has been chosen; Path_MouseDown paints nothing while it stays
        /// black, and Refresh sets it back.
        /// </summary>
        private Brush MainBrush = new SolidColorBrush(Colors.Black);

        public MainPage()
        {
            InitializeComponent();
            BindEvent();
        }
        private void BindEvent()
        {
            foreach (var item in Layer_1.Children)
            {
                    if (item is Path)
                {
                    (item as Path).MouseDown += new MouseButtonEventHandler(Path_MouseDown);
                }
            }
        }
        /// <summary>
        /// Paints only when the clicked shape is not black and a colour has been chosen, so black
        /// shapes stay as fixed outlines. Every Path Fill must be a SolidColorBrush, or the cast
        /// yields null and reading Color throws.
        /// </summary>
        private void Path_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SoundPlayer sp = new SoundPlayer();
            // Thread t is built on every click but started only when the picture is complete;
            // after 2 s it hides both messages.
            Thread t = new Thread(delegate ()
            {
                Thread.Sleep(2000);
                // UI elements may be touched only on the dispatcher thread, so the sleeping
                // background thread passes the change through Dispatcher.Invoke.
                this.Dispatcher.Invoke(new ThreadStart(delegate ()
                {
                    Молодец.Visibility = System.Windows.Visibility.Collapsed;
                    Пробуй_еще_раз.Visibility = System.Windows.Visibility.Collapsed;
                }));
            });
            if ((((sender as System.Windows.Shapes.Path).Fill as System.Windows.Media.SolidColorBrush).Color != Colors.Black) && ((MainBrush as System.Windows.Media.SolidColorBrush).Color != Colors.Black))
            {
                (sender as System.Windows.Shapes.Path).Fill = MainBrush;
                sp.Stream = Properties.Resources.BonusStar;
                sp.Play();
                if (CheckPaint())
                {
                    Молодец.Visibility = System.Windows.Visibility.Visible;                   
                    sp.Stream = Properties.Resources.BonusStar;
                    sp.Play();
                    mon3.Visibility = System.Windows.Visibility.Visible;
                    
                    // After 6 s this returns to the mon1 panel and resets the picture, the same
                    // steps FinishBtn_Click runs.
                    Thread t2 = new Thread(delegate ()
                    {
                        Thread.Sleep(6000);
                        this.Dispatcher.Invoke(new ThreadStart(delegate ()
                        {
                            mon3.Visibility = System.Windows.Visibility.Hidden;
                            mon2.Visibility = System.Windows.Visibility.Hidden;
                            mon1.Visibility = System.Windows.Visibility.Visible;
                            Refresh();
                        }));
                    });
                    t.Start();
                    t2.Start();
                    // Runs at once on the UI thread, so the finished picture is whitened and the
                    // brush reset before either timer fires.
                    Refresh();
                }
            }


        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The colour comes from the button's Foreground, so each palette button needs a
            // SolidColorBrush foreground for the later Color reads to work.
            MainBrush = (sender as Button).Foreground;
            br1.Fill = (sender as Button).Foreground;
            // The system cursor is hidden over the picture so only the coloured brush image shows.
            // The palette keeps the arrow.
            Group_4.Cursor = Cursors.Arrow;
            this.Cursor = Cursors.None;
            bbr1.Visibility = System.Windows.Visibility.Visible;
        }
        /// <summary>
        /// Counts Path children whose fill is not white and compares that with the count of all
        /// children, so any non-Path child makes the result false. Black outlines count as done:
        /// with five Paths, one black and four painted, k is 5 and the result is true; one white
        /// shape leaves k at 4 and false.
        /// </summary>
        private bool CheckPaint()
        {
            int k = 0;
            foreach (var item in Layer_1.Children)
            {
                if (item is System.Windows.Shapes.Path)
                {
                    if ((((item as System.Windows.Shapes.Path).Fill as System.Windows.Media.SolidColorBrush).Color != Colors.White))
                    {
                        k++;
                    }
                }
            }
            if (k == Layer_1.Children.Count)
                return true;
            else return false;
        }
        private void ExitBtn_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.Close();
        }

        private void RefreshBtn_Click(object sender, RoutedEventArgs e)
        {
            Refresh();
            mon3.Visibility = System.Windows.Visibility.Hidden;
            mon2.Visibility = System.Windows.Visibility.Hidden;
            mon1.Visibility = System.Windows.Visibility.Visible;
        }
        private void Refresh()
        {
            foreach (var item in Layer_1.Children)
            {
                if (item is System.Windows.Shapes.Path)
                {
                    // Black shapes are left alone so outlines survive; every other shape goes back
                    // to white.
                    if ((((item as System.Windows.Shapes.Path).Fill as System.Windows.Media.SolidColorBrush).Color != Colors.Black))
                        (item as System.Windows.Shapes.Path).Fill = new SolidColorBrush(Colors.White);
                    
                }
            }
            MainBrush = new SolidColorBrush(Colors.Black);
            this.Cursor = Cursors.Arrow;
            bbr1.Visibility = System.Windows.Visibility.Hidden;

            // This dark grey marks that no colour is picked; the MouseLeave handlers compare br1
            // against it to decide whether the brush image comes back.
            br1.Fill = new SolidColorBrush(Color.FromRgb(29, 29, 27));

        }

        private void Rounded_Rectangle_4_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            // GetPosition(null) gives the pointer relative to the root element, and the +2 and -35
            // offsets put bbr1's top-left corner just right of and above the pointer.
            bbr1.Margin = new Thickness(e.GetPosition(null).X+2, e.GetPosition(null).Y-35, 0, 0);
        }

        private void Col_MouseEnter(object sender, MouseEventArgs e)
        {
            bbr1.Visibility = System.Windows.Visibility.Hidden;
            this.Cursor = Cursors.Arrow;
        }

        private void Col_MouseLeave(object sender, MouseEventArgs e)
        {
            // With no colour picked, the pointer leaves the palette with the ordinary arrow;
            // otherwise the brush image replaces the cursor again.
            if ((br1.Fill as System.Windows.Media.SolidColorBrush).Color == Color.FromRgb(29, 29, 27))
            {
                bbr1.Visibility = System.Windows.Visibility.Hidden;
            }else
            {
                bbr1.Visibility = System.Windows.Visibility.Visible;
                this.Cursor = Cursors.None;
            }
        }

        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
            mon1.Visibility = System.Windows.Visibility.Hidden;
            mon2.Visibility = System.Windows.Visibility.Visible;
        }
        private void AgainBtn_Click(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        private void Button_MouseEnter(object sender, MouseEventArgs e)
        {
            bbr1.Visibility = System.Windows.Visibility.Hidden;
            this.Cursor = Cursors.Arrow;
        }
        private void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            if ((br1.Fill as System.Windows.Media.SolidColorBrush).Color == Color.FromRgb(29, 29, 27))
            {
                bbr1.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                bbr1.Visibility = System.Windows.Visibility.Visible;
                this.Cursor = Cursors.None;
            }
        }
        /// <summary>
        /// Shows mon3 without checking the picture, then after 6 s on a background thread returns
        /// to mon1 and resets everything.
        /// </summary>
        private void FinishBtn_Click(object sender, RoutedEventArgs e)
        {
            mon3.Visibility = System.Windows.Visibility.Visible;
            Thread t2 = new Thread(delegate ()
            {
                Thread.Sleep(6000);
                this.Dispatcher.Invoke(new ThreadStart(delegate ()
                {
                    mon3.Visibility = System.Windows.Visibility.Hidden;
                    mon2.Visibility = System.Windows.Visibility.Hidden;
                    mon1.Visibility = System.Windows.Visibility.Visible;
                    Refresh();
                }));
            });
            t2.Start();
        }
    }
}
