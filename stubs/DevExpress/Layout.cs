// Stand-in for DevExpress.XtraLayout (LayoutControl, groups, items): the paid DevExpress WinForms
// library is not served; this stand-in keeps the controls at their designer places and draws the
// captions and group frames itself.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>
    /// Places each item's control at the item's Location and Size, offset by the padding of its
    /// enclosing groups, but only when the control still sits at (0,0). It then paints captions
    /// left of controls and titled frames around groups that have visible content. Hiding a group
    /// hides every control under it, and the right-click menu toggles each item's visibility.
    /// </summary>
    public enum LayoutVisibility { Always, Never }

    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        internal LayoutControlGroup parent;
        internal LayoutControl sahip;
        LayoutVisibility visibility;

        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;
        public bool AllowHotTrack { get; set; }

        /// <summary>Never ise öğenin denetimi ve başlığı gizlenir, Always ise gösterilir.</summary>
        public LayoutVisibility Visibility
        {
            get => visibility;
            set { visibility = value; Uygula(); Owner?.Invalidate(); }
        }

        internal LayoutControl Owner => parent != null ? parent.Owner : sahip;
        internal bool Gorunur => visibility == LayoutVisibility.Always && (parent == null || parent.Gorunur);
        internal virtual void Uygula() { }
        internal virtual IEnumerable<BaseLayoutItem> Tumu() { yield return this; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        public Control Control { get => control; set { control = value; Uygula(); } }
        internal override void Uygula() { if (control != null) control.Visible = Gorunur; }

        internal int BaslikGenisligi(Font f, float olcek) => TextVisible && Text != "" ? Math.Max((int)(TextSize.Width * olcek), TextRenderer.MeasureText(Text, f, Size.Empty, TextFormatFlags.NoPadding).Width) + 4 : 0;
    }

    public class EmptySpaceItem : BaseLayoutItem { }

    public class LayoutItemCollection : Collection<BaseLayoutItem>
    {
        readonly LayoutControlGroup grup;
        internal LayoutItemCollection(LayoutControlGroup g) { grup = g; }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BaseLayoutItem item) { item.parent = grup; base.InsertItem(index, item); item.Uygula(); }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup() { Items = new LayoutItemCollection(this); }
        public LayoutItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
        internal override void Uygula() { foreach (var i in Items) i.Uygula(); }
        internal override IEnumerable<BaseLayoutItem> Tumu() => new[] { this }.Concat(Items.SelectMany(i => i.Tumu()));
    }

    /// <summary>Yerleşim denetimi: denetimler tasarımcının verdiği yerde durur; öğe başlıkları
    /// denetimin soluna, grup çerçeveleri başlıklarıyla içeriklerinin çevresine çizilir. Sağ tık
    /// menüsü özelleştirmeyi başlatır/bitirir; özelleştirirken öğeler gizlenip gösterilebilir.</summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        LayoutControlGroup root;
        bool ozellestirme;
        float olcek = 1;

        public LayoutControl()
        {
            AutoScroll = true;
            DoubleBuffered = true;
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Opening += (s, e) => MenuHazirla();
        }

        public LayoutControlGroup Root { get => root; set { root = value; if (root != null) root.sahip = this; } }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public event EventHandler HideCustomization;

        IEnumerable<BaseLayoutItem> Tumu => root?.Tumu() ?? Enumerable.Empty<BaseLayoutItem>();

        /// <summary>
        /// BeginInit does nothing in this stub, unlike DevExpress, where it holds back layout
        /// updates until EndInit; here EndInit only applies visibility and places unplaced
        /// controls.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { root?.Uygula(); Yerlestir(); }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            olcek *= factor.Width;
            base.ScaleControl(factor, specified);
        }

        /// <summary>
        /// DevExpress opens a separate Customization Form window here; this stub only sets a flag,
        /// so the right-click menu lists the items to toggle and a dashed border is painted.
        /// </summary>
        public void ShowCustomization() { ozellestirme = true; Invalidate(); }

        public void HideCustomizationForm()
        {
            if (!ozellestirme) return;
            ozellestirme = false;
            Invalidate();
            HideCustomization?.Invoke(this, EventArgs.Empty);
        }

        void MenuHazirla()
        {
            var m = ContextMenuStrip;
            m.Items.Clear();
            if (!ozellestirme) { m.Items.Add("Düzeni Özelleştir", null, (s, e) => ShowCustomization()); return; }
            m.Items.Add("Özelleştirmeyi Bitir", null, (s, e) => HideCustomizationForm());
            m.Items.Add(new ToolStripSeparator());
            foreach (var i in Tumu.Where(i => i != root && !(i is EmptySpaceItem)))
            {
                var oge = i;
                string ad = oge.Text != "" ? oge.Text : (oge as LayoutControlItem)?.Control?.Text ?? oge.Name;
                m.Items.Add(new ToolStripMenuItem(ad != "" ? ad : oge.Name, null, (s, e) =>
                    oge.Visibility = oge.Visibility == LayoutVisibility.Never ? LayoutVisibility.Always : LayoutVisibility.Never)
                { Checked = oge.Visibility != LayoutVisibility.Never });
            }
        }

        Point Mutlak(BaseLayoutItem i) => i.parent == null ? Point.Empty : Point.Add(Point.Add(Mutlak(i.parent), IcBosluk(i.parent)), new Size(i.Location));
        static Size IcBosluk(LayoutControlGroup g) => g.GroupBordersVisible ? new Size(10, g.TextVisible ? 30 : 10) : g.parent == null ? new Size(10, 10) : Size.Empty;

        /// <summary>Yeri verilmemiş (0,0) denetimleri öğelerinin Location/Size değerlerine yerleştirir.</summary>
        void Yerlestir()
        {
            foreach (var i in Tumu.OfType<LayoutControlItem>().Where(i => i.Control != null && i.Control.Location == Point.Empty && !i.Size.IsEmpty))
            {
                var p = Mutlak(i);
                int tw = i.BaslikGenisligi(Font, olcek);
                i.Control.Bounds = new Rectangle(p.X + 2 + tw, p.Y + 2, Math.Max(i.Size.Width - 4 - tw, 10), Math.Max(i.Size.Height - 4, 10));
            }
        }

        Rectangle Kutu(BaseLayoutItem i)
        {
            if (!i.Gorunur) return Rectangle.Empty;
            if (i is LayoutControlItem li && li.Control != null)
            {
                var r = li.Control.Bounds;
                int tw = li.BaslikGenisligi(Font, olcek);
                return new Rectangle(r.X - tw, r.Y, r.Width + tw, r.Height);
            }
            if (!(i is LayoutControlGroup g)) return Rectangle.Empty;
            var ic = g.Items.Select(Kutu).Where(r => !r.IsEmpty).ToList();
            if (ic.Count == 0) return Rectangle.Empty;
            var k = ic.Aggregate(Rectangle.Union);
            if (g == root || !g.GroupBordersVisible) return k;
            k.Inflate(6, 6);
            if (g.TextVisible) { k.Y -= 22; k.Height += 22; }
            return k;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var bold = new Font(Font, FontStyle.Bold);
            foreach (var i in Tumu.Where(i => i.Gorunur))
            {
                if (i is LayoutControlGroup g && g != root && g.GroupBordersVisible)
                {
                    var k = Kutu(g);
                    if (k.IsEmpty) continue;
                    using (var kalem = new Pen(SystemColors.ControlDark)) e.Graphics.DrawRectangle(kalem, k);
                    if (!g.TextVisible) continue;
                    var baslik = new Rectangle(k.X + 1, k.Y + 1, k.Width - 1, 21);
                    e.Graphics.FillRectangle(SystemBrushes.ControlLight, baslik);
                    var hiza = g.AppearanceGroup.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
                    TextRenderer.DrawText(e.Graphics, " " + g.Text, bold, baslik, SystemColors.ControlText, hiza | TextFormatFlags.VerticalCenter);
                }
                else if (i is LayoutControlItem li && li.Control != null && li.BaslikGenisligi(Font, olcek) > 0)
                {
                    var r = li.Control.Bounds;
                    int tw = li.BaslikGenisligi(Font, olcek);
                    TextRenderer.DrawText(e.Graphics, li.Text, Font, new Rectangle(r.X - tw, r.Y, tw, Math.Min(r.Height, 26)), ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                }
            }
            if (ozellestirme)
                using (var kalem = new Pen(Color.SteelBlue, 2) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash }) e.Graphics.DrawRectangle(kalem, 1, 1, ClientSize.Width - 3, ClientSize.Height - 3);
            bold.Dispose();
        }

        /// <summary>Öğelerin görünürlüğünü, yerini ve boyutunu satır satır yazar.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            using (var w = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
                foreach (var i in Tumu.Where(i => i.Name != ""))
                    w.WriteLine(string.Join("\t", i.Name, i.Visibility, i.Location.X, i.Location.Y, i.Size.Width, i.Size.Height));
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            var ogeler = Tumu.Where(i => i.Name != "").ToList();
            using (var r = new StreamReader(stream, Encoding.UTF8, false, 1024, true))
            {
                string satir;
                while ((satir = r.ReadLine()) != null)
                {
                    var p = satir.Split('\t');
                    var i = ogeler.FirstOrDefault(o => o.Name == p[0]);
                    if (i == null || p.Length < 6) continue;
                    i.Location = new Point(int.Parse(p[2]), int.Parse(p[3]));
                    i.Size = new Size(int.Parse(p[4]), int.Parse(p[5]));
                    i.Visibility = (LayoutVisibility)Enum.Parse(typeof(LayoutVisibility), p[1]);
                }
            }
        }
    }
}
