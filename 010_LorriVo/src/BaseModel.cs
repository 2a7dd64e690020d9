/*
 * Base class for models that raises PropertyChanged with a given property name, letting bound
 * views refresh when derived models call it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LorriVo
{
    public class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected internal virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
