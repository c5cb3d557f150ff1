/*
 * A read-only grid bound through a BindingSource to its own Datas list. AddData and ClearData
 * change the list and then reset the bindings so the grid redraws.
 */
using Sunny.UI;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin.Shared.Lib
{
    public class UcGrid<T> : UIDataGridView
    {
        readonly BindingSource Source = new BindingSource();

        public List<T> Datas { get; } = new List<T>();

        public UcGrid()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            Source.DataSource = Datas;
            DataSource = Source;
        }

        public void AddData(T data)
        {
            Datas.Add(data);
            Source.ResetBindings(false);
        }

        public void ClearData()
        {
            Datas.Clear();
            Source.ResetBindings(false);
        }
    }
}
