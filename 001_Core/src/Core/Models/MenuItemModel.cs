/*
 * Carries one side-menu entry as properties that raise changes. Each setter returns early on an
 * equal value and otherwise passes its field to SetProperty. The parameterless constructor turns
 * CloseMenu on; the count constructor chains to it and then sets Count. AdornmentManager later
 * finds an item by Path and rewrites its Count.
 */
using System.Windows.Input;

namespace Core.Models
{
    /// <summary>
    /// One entry of the side menu. The menu runs Command if set; otherwise it opens Path as a web
    /// page (IsWeb), the stay (IsMyStay) or a view page.
    /// </summary>
    public class MenuItemModel : ObservableObject
    {
        string _Icon;
        string _IconSource;
        string _Title;
        string _PathTitle;
        string _Path;
        bool _IsMyStay;
        bool _IsWeb;
        bool _ShowBorder;
        bool _CloseMenu;
        ICommand _Command;
        object _CommandParameter;
        int? _Count;

        public MenuItemModel ()
        {
            // Tapping an item closes the menu unless the item says otherwise.
            CloseMenu = true;
        }

        /// <summary>
        /// The count is shown as a badge; null shows none.
        /// </summary>
        public MenuItemModel (int? count)
            : this ()
        {
            // For new MenuItemModel(3), CloseMenu is already true from the chained constructor and
            // Count becomes 3. A null count matches the null field and returns early in the
            // setter.
            Count = count;
        }

        public string Icon
        {
            get { return _Icon; }
            set
            {
                if (_Icon == value)
                    return;

                SetProperty (ref _Icon, value);
            }
        }

        public string IconSource
        {
            get { return _IconSource; }
            set
            {
                if (_IconSource == value)
                    return;

                SetProperty (ref _IconSource, value);
            }
        }

        public string Title
        {
            get { return _Title; }
            set
            {
                if (_Title == value)
                    return;

                SetProperty (ref _Title, value);
            }
        }

        public string PathTitle
        {
            get { return _PathTitle; }
            set
            {
                if (_PathTitle == value)
                    return;

                SetProperty (ref _PathTitle, value);
            }
        }

        /// <summary>
        /// AdornmentManager matches menu items by comparing Path with the stay's path resource, so
        /// an item's Path decides which badge changes it receives.
        /// </summary>
        public string Path
        {
            get { return _Path; }
            set
            {
                if (_Path == value)
                    return;

                SetProperty (ref _Path, value);
            }
        }

        public bool IsMyStay
        {
            get { return _IsMyStay; }
            set
            {
                if (_IsMyStay == value)
                    return;

                SetProperty (ref _IsMyStay, value);
            }
        }

        public bool IsWeb
        {
            get { return _IsWeb; }
            set
            {
                if (_IsWeb == value)
                    return;

                SetProperty (ref _IsWeb, value);
            }
        }

        public bool ShowBorder
        {
            get { return _ShowBorder; }
            set
            {
                if (_ShowBorder == value)
                    return;

                SetProperty (ref _ShowBorder, value);
            }
        }

        public bool CloseMenu
        {
            get { return _CloseMenu; }
            set
            {
                // The field starts false, so the constructor's true differs and goes through
                // SetProperty.
                if (_CloseMenu == value)
                    return;

                SetProperty (ref _CloseMenu, value);
            }
        }

        public ICommand Command
        {
            get { return _Command; }
            set
            {
                // ICommand is an interface, so == compares references: only the same command
                // instance returns early.
                if (_Command == value)
                    return;

                SetProperty (ref _Command, value);
            }
        }

        public object CommandParameter
        {
            get { return _CommandParameter; }
            set
            {
                // object.Equals compares boxed values by value. Setting 5 again while 5 is held
                // returns early, where == on object would compare references.
                if (object.Equals (_CommandParameter, value))
                    return;

                SetProperty (ref _CommandParameter, value);
            }
        }

        public int? Count
        {
            get { return _Count; }
            set
            {
                // Lifted == on int? treats null as equal to null, and 3 as different from null.
                // AdornmentManager adds to Count with null taken as 0, so a favourite added to an
                // item with no badge gives 1.
                if (_Count == value)
                    return;

                SetProperty (ref _Count, value);
            }
        }
    }
}
