/*
 * Provides a UserControl base class that keeps a list of named bindings, each pairing a property
 * on one object with a property on another, and copies values along them by reflection. Push
 * copies each binding's source property into its destination, and Pull copies the other way. Both
 * can be limited to the bindings of one source object, and Pull can also be limited to one name.
 * Bind(ViewModel) subscribes to the view model's PropertyChanged event and routes each change, on
 * the UI thread, to the overridable SyncData. Helper methods walk child controls to pull their
 * values, to enable or disable inputs, and to show or hide a TableLayoutPanel row.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Talvavan.RALDALIN.Tools.Framework;


namespace Talvavan.RALDALIN.Tools.UI
{
  public class BindableView : UserControl
  {
    #region databind class
    /// <summary>
    /// One binding. Name is the lookup key for Pull(string), and SrcName and DestName are the
    /// property names on Source and Destination that are passed to Reflection.CopyValue.
    /// </summary>
    protected class DataBind
    {
      public string Name { get; set; }
      public object Source { get; set; }
      public string SrcName { get; set; }
      public object Destination { get; set; }
      public string DestName { get; set; }
    }
    #endregion
    /// <summary>
    /// Bindings are kept in insertion order and duplicates are allowed, so a pair added twice is
    /// copied twice.
    /// </summary>
    protected List<DataBind> mBinds = new List<DataBind>();

    public BindableView()
    {
      InitializeComponent();
    }

    #region Protected members
    /// <summary>
    /// Bind ViewModel with the view of the class. 
    /// Inherited class needs to call this to setup the view.
    /// </summary>
    /// <param name="vm"></param>
    protected virtual void Bind(ViewModel vm)
    {
      // Each call adds another subscription, so binding the same view model twice makes SyncData
      // run twice for each change.
      vm.PropertyChanged += new PropertyChangedEventHandler(HandleViewModelUpdate);
    }

    private void HandleViewModelUpdate(object sender, PropertyChangedEventArgs e)
    {
      // Invoke runs this handler again, synchronously, on the control's own thread, where it then
      // takes the else branch.
      if (this.InvokeRequired)
      {
        PropertyChangedEventHandler handler = new PropertyChangedEventHandler(HandleViewModelUpdate);
        this.Invoke(handler, new object[] { sender, e });
      }
      else
      {
        this.SyncData(e.PropertyName);
      }
    }

    /// <summary>
    /// Does nothing here. Subclasses override it to refresh their controls for the changed property
    /// name.
    /// </summary>
    protected virtual void SyncData(string property)
    {
    }

    /// <summary>
    /// Clear bind items
    /// </summary>
    protected void ClearBinds()
    {
      mBinds.Clear();
    }

    protected void Bind(string name, object src, string src_name, object dest, string dest_name)
    {
      DataBind item = new DataBind()
      {
        Name = name,
        Source = src,
        SrcName = src_name,
        Destination = dest,
        DestName = dest_name
      };

      mBinds.Add(item);
    }

    /// <summary>
    /// Push all data to model which bind the src
    /// </summary>
    /// <param name="src"></param>
    protected void Push(object src)
    {
      // Bindings are matched by reference equality on Source, because both sides are typed as
      // object.
      var query = mBinds.FindAll(x => x.Source == src);
      foreach (DataBind bind in query)
      {
        // Copies the value of the source's SrcName property into the destination's DestName
        // property.
        Reflection.CopyValue(bind.Source, bind.SrcName, bind.Destination, bind.DestName);
      }
    }

    /// <summary>
    /// Push data to model
    /// </summary>
    protected void Push()
    {
      foreach (DataBind bind in mBinds)
      {
        Reflection.CopyValue(bind.Source, bind.SrcName, bind.Destination, bind.DestName);
      }
    }

    /// <summary>
    /// Pull data from model
    /// </summary>
    /// <param name="src"></param>
    protected void Pull(object src)
    {
      var query = mBinds.FindAll(x => x.Source == src);
      foreach (DataBind bind in query)
      {
        // Copies in the reverse direction from Push: the destination's value is written back into
        // the source property.
        Reflection.CopyValue(bind.Destination, bind.DestName, bind.Source, bind.SrcName);
      }
    }

    protected void Pull(string name)
    {
      // Every binding that shares this name is pulled, in the order the bindings were added.
      var query = mBinds.FindAll(x => x.Name == name);
      foreach (DataBind bind in query)
      {
        Reflection.CopyValue(bind.Destination, bind.DestName, bind.Source, bind.SrcName);
      }
    }

    protected void Pull()
    {
      foreach (DataBind bind in mBinds)
      {
        Reflection.CopyValue(bind.Destination, bind.DestName, bind.Source, bind.SrcName);
      }
    }

    /// <summary>
    /// Pulls the bindings whose Source is this control, then recurses into its children. A null
    /// control ends the recursion.
    /// </summary>
    protected void PullControl(Control ctrl)
    {
      if (ctrl == null)
        return;

      // Pull myself
      Pull(ctrl);

      foreach (Control item in ctrl.Controls)
      {
        // Labels are not visited, and neither is anything inside them.
        if (item is Label) continue;
        PullControl(item);
      }
    }
    protected void EnableControl(Control ctrl, bool en)
    {
      foreach (Control item in ctrl.Controls)
      {
        // Label and Button are skipped
        if ((item is Label) || (item is Button))
        {
          continue;
        }
        // Checkbox is set differently
        else if (item is CheckBox)
        {
          CheckBox chk = item as CheckBox;
          // With AutoCheck off, clicks no longer toggle the box, while Enabled stays true so the
          // box is not greyed out.
          chk.AutoCheck = en;
          chk.Enabled = true;
        }
        else if(item is BindableView)
        {
          BindableView view = item as BindableView;
          // A nested view applies the same rules to its own children.
          view.EnableControl(view, en);
        }
        // Panel child is treated recursively
        else if (item.Controls.Count > 0)
        {
          // A control that has children is recursed into, and its own Enabled value is left
          // unchanged.
          EnableControl(item, en);
        }
        else
        {
          item.Enabled = en;
        }

      }
    }

    protected void ShowRow(TableLayoutPanel panel, Control ctrl, bool visible)
    {
      // Every control in the panel that sits in the same row as ctrl, including ctrl itself, gets
      // the new visibility.
      int row = panel.GetRow(ctrl);
      foreach (Control item in panel.Controls)
      {
        if (panel.GetRow(item) == row)
        {
          item.Visible = visible;
        }
      }
    }

    #endregion

    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.SuspendLayout();
            // 
            // BindableView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65))))); // dark gray as form
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "BindableView";
            this.Size = new System.Drawing.Size(282, 111);
            this.ResumeLayout(false);

    }

    #endregion

    private System.ComponentModel.IContainer components = null;
  }
}
