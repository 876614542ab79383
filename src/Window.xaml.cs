/*
 * Hosts pages in MainFrame; a key press while the shown page is named Popup1 opens a new MainPage,
 * and key presses on other pages are ignored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace И2_3
{
    /// <summary>
    /// Логика взаимодействия для Window.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        public Window1()
        {
            InitializeComponent();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if ((MainFrame.Content as Page).Name == "Popup1")
            {
                MainFrame.Navigate(new MainPage());
            }

        }
    }
}
