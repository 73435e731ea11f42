/*
 * Base for classes that announce property changes: subclasses call OnPropertyChanged with the
 * property's name.
 */
using System.ComponentModel;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class PropertyNotifier : INotifyPropertyChanged
    {

        /// <summary>
        /// Reads the handler once, so the null check and the call use the same delegate.
        /// </summary>
        protected virtual void OnPropertyChanged(string property)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(property));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
