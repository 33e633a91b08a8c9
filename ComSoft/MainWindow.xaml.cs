using System;
using System.Collections.Generic;
using System.Windows;
using Obbera.Page;
using SydaTia;

namespace ComSoft
{
    /// <summary>
    /// The main window: a task-bar button per category, a panel for the page buttons and the frame
    /// the pages are shown in.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            Categories = new Dictionary<CategoryName, Category>();
            foreach (CategoryName name in Enum.GetValues(typeof(CategoryName)))
            {
                CategoryButton button = new CategoryButton { CategoryName = name, Content = Localize.GetText("Category" + name) };
                button.Click += CategoryButton_Click;
                Taskbar.Children.Add(button);
                Categories.Add(name, new Category(button, PageButtonPanel));
            }
        }

        public Dictionary<CategoryName, Category> Categories { get; private set; }

        public PageManager PageManager { get; set; }

        private void CategoryButton_Click(object sender, RoutedEventArgs e)
        {
            PageManager.ShowCategory(((CategoryButton)sender).CategoryName);
        }
    }
}
