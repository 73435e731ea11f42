// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// The elements of a chart or of an element, also found by name; adding, replacing or
    /// removing one repaints the chart.
    /// </summary>
    public class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        internal Chart Owner;
        internal ChartElement Parent;

        /// <summary>The element named name; an ArgumentException when there is none.</summary>
        public T this[string name]
        {
            get
            {
                T item = FindByName(name);
                if (item == null)
                    throw new ArgumentException("No chart element is named '" + name + "'.");
                return item;
            }
        }

        /// <summary>The element named name, or null.</summary>
        public T FindByName(string name)
        {
            foreach (T item in this)
            {
                if (item.Name == name)
                    return item;
            }
            return null;
        }

        protected override void InsertItem(int index, T item)
        {
            Attach(item);
            base.InsertItem(index, item);
            Changed();
        }

        protected override void SetItem(int index, T item)
        {
            Attach(item);
            base.SetItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }

        private void Attach(T item)
        {
            if (Owner != null)
                item.Owner = Owner;
            else
                item.Parent = Parent;
        }

        private void Changed()
        {
            Chart chart = Owner ?? (Parent != null ? Parent.Chart : null);
            if (chart != null)
                chart.Invalidate();
        }
    }
}
