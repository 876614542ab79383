/*
 * Acts as an entry screen: any key or mouse press replaces the main window's frame content with a
 * new MainPage. The cast needs the main window to be a Window1, or it yields null and the call
 * throws.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace И2_3
{
    /// <summary>
    /// Логика взаимодействия для Popup.xaml
    /// </summary>
    public partial class Popup : Page
    {
        public Popup()
        {
            InitializeComponent();
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            (Application.Current.MainWindow as Window1).MainFrame.Navigate(new MainPage());
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            (Application.Current.MainWindow as Window1).MainFrame.Navigate(new MainPage());
        }

    }
}
