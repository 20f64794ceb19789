/*
 * Pages any IEnumerable for WPF binding. ItemsSource, PageSize and CurrentPage feed
 * CurrentPageItems, which is recomputed on every read. Each change ends in Refresh, which raises
 * the page properties and has WPF re-query the commands. The five UIListPagerCommand objects hold
 * this pager and a UIListPagerCommandType and pass CanExecute and Execute to CanMove and Move, so
 * all paging rules live here. A source that raises CollectionChanged refreshes the pages when its
 * items change.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;

    using GalaSoft.MvvmLight;

    /// <summary>
    /// Splits a list into pages of PageSize items; CurrentPageItems holds the items of the current
    /// page. The commands move between pages; SetPageCommand takes the page index as text.
    /// </summary>
    public class UIListPager : ObservableObject
    {
        private IEnumerable itemsSource;
        /// <summary>
        /// Items per page; the setter keeps it at 1 or more.
        /// </summary>
        private int pageSize = 10;
        /// <summary>
        /// Zero-based index of the page shown.
        /// </summary>
        private int currentPage;

        public UIListPager()
        {
            this.FirstPageCommand = new UIListPagerCommand(this, UIListPagerCommandType.FirstPage);
            this.LastPageCommand = new UIListPagerCommand(this, UIListPagerCommandType.LastPage);
            this.PreviousPageCommand = new UIListPagerCommand(this, UIListPagerCommandType.PreviousPage);
            this.NextPageCommand = new UIListPagerCommand(this, UIListPagerCommandType.NextPage);
            this.SetPageCommand = new UIListPagerCommand(this, UIListPagerCommandType.SpecificPage);
        }

        public IEnumerable ItemsSource
        {
            get
            {
                return this.itemsSource;
            }

            set
            {
                // The old source's handler is removed before the swap, so a discarded collection
                // no longer refreshes this pager.
                if (this.itemsSource is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)this.itemsSource).CollectionChanged -= this.HandleItemsChanged;
                }

                this.itemsSource = value;
                if (this.itemsSource is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)this.itemsSource).CollectionChanged += this.HandleItemsChanged;
                }

                // A new source starts at the first page; the field is set directly so Refresh
                // raises the notifications only once.
                this.currentPage = 0;
                this.Refresh();
            }
        }

        public int PageSize
        {
            get
            {
                return this.pageSize;
            }

            set
            {
                // Values below 1 become 1, which keeps the division in PageCount defined; 0 or -5
                // both give pages of one item.
                this.pageSize = Math.Max(1, value);
                this.currentPage = 0;
                this.Refresh();
            }
        }

        public int CurrentPage
        {
            get
            {
                return this.currentPage;
            }

            set
            {
                // Clamped into 0..PageCount-1: with 25 items at 10 per page, setting 7 gives 2 and
                // -1 gives 0.
                var page = Math.Max(0, Math.Min(value, this.PageCount - 1));
                // An unchanged page raises nothing.
                if (page != this.currentPage)
                {
                    this.currentPage = page;
                    this.Refresh();
                }
            }
        }

        public int PageCount
        {
            // Rounds up: 25 items at 10 per page give (25+9)/10 = 3. An empty or null source still
            // counts as one page.
            get { return Math.Max(1, (this.Count + this.pageSize - 1) / this.pageSize); }
        }

        public IList<object> CurrentPageItems
        {
            // A new list on each read: page 2 at size 10 skips 20 items and takes up to 10, fewer
            // on the last page.
            get { return this.itemsSource == null ? new List<object>() : this.itemsSource.Cast<object>().Skip(this.currentPage * this.pageSize).Take(this.pageSize).ToList(); }
        }

        public ICommand FirstPageCommand { get; private set; }

        public ICommand LastPageCommand { get; private set; }

        public ICommand PreviousPageCommand { get; private set; }

        public ICommand NextPageCommand { get; private set; }

        public ICommand SetPageCommand { get; private set; }

        private int Count
        {
            // Enumerates the whole source on each read, so PageCount and every move check walk the
            // list again.
            get { return this.itemsSource == null ? 0 : this.itemsSource.Cast<object>().Count(); }
        }

        internal bool CanMove(UIListPagerCommandType type, object parameter)
        {
            switch (type)
            {
                case UIListPagerCommandType.FirstPage:
                case UIListPagerCommandType.PreviousPage:
                    // First and Previous are allowed only when not on the first page.
                    return this.currentPage > 0;
                case UIListPagerCommandType.LastPage:
                case UIListPagerCommandType.NextPage:
                    return this.currentPage < this.PageCount - 1;
                default:
                    int page;
                    // For a specific page, the parameter's text must parse to an index in range:
                    // with 3 pages "2" is allowed, while "3" or "x" is not.
                    return parameter != null && int.TryParse(parameter.ToString(), out page) && page >= 0 && page < this.PageCount;
            }
        }

        internal void Move(UIListPagerCommandType type, object parameter)
        {
            switch (type)
            {
                case UIListPagerCommandType.FirstPage:
                    this.CurrentPage = 0;
                    break;
                case UIListPagerCommandType.LastPage:
                    this.CurrentPage = this.PageCount - 1;
                    break;
                case UIListPagerCommandType.PreviousPage:
                    // Goes through the CurrentPage setter, so a step past either end is clamped,
                    // not thrown.
                    this.CurrentPage = this.currentPage - 1;
                    break;
                case UIListPagerCommandType.NextPage:
                    this.CurrentPage = this.currentPage + 1;
                    break;
                default:
                    int page;
                    // Unparsable text is ignored; a number out of range is clamped by the setter.
                    if (parameter != null && int.TryParse(parameter.ToString(), out page))
                    {
                        this.CurrentPage = page;
                    }

                    break;
            }
        }

        private void HandleItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.Refresh();
        }

        private void Refresh()
        {
            this.RaisePropertyChanged("CurrentPage");
            this.RaisePropertyChanged("PageCount");
            this.RaisePropertyChanged("CurrentPageItems");
            // Makes WPF raise RequerySuggested, which each command's CanExecuteChanged forwards,
            // so paging buttons re-enable or disable after a change.
            CommandManager.InvalidateRequerySuggested();
        }
    }

    /// <summary>
    /// A page move of a UIListPager.
    /// </summary>
    [TypeConverter(typeof(UIListPagerCommandConverter))]
    public class UIListPagerCommand : ICommand
    {
        private readonly UIListPager pager;

        public UIListPagerCommand(UIListPager pager, UIListPagerCommandType type)
        {
            this.pager = pager;
            this.Type = type;
        }

        /// <summary>
        /// Tied to CommandManager.RequerySuggested, not to any state of its own, so Refresh's
        /// InvalidateRequerySuggested reaches every command.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public UIListPagerCommandType Type { get; private set; }

        public bool CanExecute(object parameter)
        {
            return this.pager.CanMove(this.Type, parameter);
        }

        public void Execute(object parameter)
        {
            this.pager.Move(this.Type, parameter);
        }

        /// <summary>
        /// Shows the move kind, for example NextPage.
        /// </summary>
        public override string ToString()
        {
            return this.Type.ToString();
        }
    }
}
