// Stand-in for DevExpress.XtraBars (bar manager, bars, bar items) and XtraBars.Docking2010 (document
// manager with a tabbed view): the paid DevExpress WinForms library is not served; this stand-in shows
// bars as ToolStrips and documents as TabControl pages.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Only None and Top exist in this stub, unlike DevExpress, whose BarDockStyle also has Bottom,
    /// Left, Right and Standalone.
    /// </summary>
    public enum BarDockStyle { None, Top }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarItem : Component
    {
        internal BarManager manager;
        internal readonly List<ToolStripItem> dugmeler = new List<ToolStripItem>();
        string caption = "";
        public string Name { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; foreach (var d in dugmeler) d.Text = caption; } }
        public event ItemClickEventHandler ItemClick;
        public void PerformClick() => ItemClick?.Invoke((object)manager ?? this, new ItemClickEventArgs(this));
    }

    public class BarButtonItem : BarItem { }

    public class Bar
    {
        internal BarManager manager;
        internal readonly List<BarItem> ogeler = new List<BarItem>();
        internal ToolStrip strip;
        public string BarName { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public void AddItems(BarItem[] items) { ogeler.AddRange(items); manager?.Goster(); }
    }

    public class BarCollection : Collection<Bar>
    {
        readonly BarManager manager;
        internal BarCollection(BarManager m) { manager = m; }
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
        protected override void InsertItem(int index, Bar item) { item.manager = manager; base.InsertItem(index, item); manager.Goster(); }
    }

    /// <summary>Çubukları Form olarak verilen denetimin üstünde ToolStrip olarak gösterir.</summary>
    public class BarManager : Component
    {
        Control form;

        public BarManager() { Bars = new BarCollection(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public BarCollection Bars { get; }
        public List<BarItem> Items { get; } = new List<BarItem>();

        public Control Form
        {
            get => form;
            set
            {
                form = value;
                if (form != null) form.ControlAdded += (s, e) => { foreach (var b in Bars) if (b.strip != null && e.Control != b.strip) b.strip.SendToBack(); };
                Goster();
            }
        }

        internal void Goster()
        {
            if (form == null) return;
            foreach (var b in Bars)
            {
                if (b.strip == null)
                {
                    // Every bar's strip is docked at the top whatever its DockStyle, so a bar set
                    // to None still shows, unlike DevExpress, which places each bar by its
                    // DockStyle.
                    b.strip = new ToolStrip { Dock = System.Windows.Forms.DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Text = b.BarName };
                    form.Controls.Add(b.strip);
                    b.strip.SendToBack();
                }
                foreach (var i in b.ogeler.Where(i => !b.strip.Items.Cast<ToolStripItem>().Any(d => d.Tag == i)))
                {
                    var oge = i;
                    oge.manager = this;
                    var d = new ToolStripButton(oge.Caption) { Tag = oge };
                    d.Click += (s, e) => oge.PerformClick();
                    oge.dugmeler.Add(d);
                    b.strip.Items.Add(d);
                }
            }
        }
    }
}

namespace DevExpress.Utils.Base
{
    public static class BasePropertiesProvider
    {
        internal static readonly ConditionalWeakTable<Control, DocumentSettings> ayarlar = new ConditionalWeakTable<Control, DocumentSettings>();

        /// <summary>Denetime belge ayarlarını (sekme başlığı) bağlar.</summary>
        public static void Attach(Control control, DocumentSettings settings)
        {
            ayarlar.Remove(control);
            ayarlar.Add(control, settings);
        }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    public class DocumentManager : Component
    {
        Control container;
        BaseView view;

        public DocumentManager() { }
        public DocumentManager(IContainer container) { container?.Add(this); }

        public Control ContainerControl { get => container; set { container = value; view?.Kur(container); } }
        public BaseView View { get => view; set { view = value; view?.Kur(container); } }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public abstract class BaseView : Component
    {
        internal abstract void Kur(Control container);
    }

    public class BaseDocument
    {
        internal TabPage sayfa;
        public Control Control { get; internal set; }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class DocumentSettings
    {
        public string Caption { get; set; }
    }

    /// <summary>Belgeleri bir TabControl'ün sayfaları olarak açar.</summary>
    public class TabbedView : BaseView
    {
        readonly TabControl sekmeler = new TabControl { Dock = DockStyle.Fill };

        public TabbedView() { }
        public TabbedView(IContainer container) { container?.Add(this); }

        public List<BaseDocument> Documents { get; } = new List<BaseDocument>();

        internal override void Kur(Control container)
        {
            if (container == null || sekmeler.Parent == container) return;
            container.Controls.Add(sekmeler);
            sekmeler.BringToFront();
        }

        public BaseDocument AddDocument(Control control)
        {
            BasePropertiesProviderOku(control, out string baslik);
            if (control is Form f) { f.TopLevel = false; f.FormBorderStyle = FormBorderStyle.None; f.Visible = true; }
            control.Dock = DockStyle.Fill;
            var sayfa = new TabPage(baslik);
            sayfa.Controls.Add(control);
            sekmeler.TabPages.Add(sayfa);
            var d = new BaseDocument { Control = control, sayfa = sayfa };
            Documents.Add(d);
            return d;
        }

        static void BasePropertiesProviderOku(Control c, out string baslik)
        {
            DevExpress.Utils.Base.BasePropertiesProvider.ayarlar.TryGetValue(c, out DocumentSettings s);
            baslik = !string.IsNullOrEmpty(s?.Caption) ? s.Caption : c.Text != "" ? c.Text : c.Name;
        }

        public void ActivateDocument(Control control)
        {
            var d = Documents.FirstOrDefault(x => x.Control == control);
            if (d != null) sekmeler.SelectedTab = d.sayfa;
        }
    }
}
