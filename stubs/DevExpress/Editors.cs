// Stand-in for DevExpress.XtraEditors (editors, repository items, editor buttons, masks): the paid
// DevExpress WinForms library is not served; this stand-in is built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, Custom }

    /// <summary>
    /// Nothing in these editors reads the mask settings, so typed text is never masked or checked
    /// against EditMask, unlike DevExpress, which applies the mask chosen by MaskType.
    /// </summary>
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo }

    public class EditorButton
    {
        public EditorButton() { }
        /// <summary>
        /// The predefined kind is dropped and not stored, unlike DevExpress, whose EditorButton
        /// keeps it as its Kind.
        /// </summary>
        public EditorButton(ButtonPredefines kind) { }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    /// <summary>Açılır listenin öğeleri; değişince sahibi olan düzenleyiciye haber verir.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        internal event Action Degisti;
        public void AddRange(ICollection items) { foreach (object o in items) Items.Add(o); Degisti?.Invoke(); }
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Degisti?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Degisti?.Invoke(); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); Degisti?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Degisti?.Invoke(); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        internal BaseEdit sahip;
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        /// <summary>
        /// Appearance, AutoHeight and the BeginInit and EndInit calls are only kept; no editor here
        /// reads them, unlike DevExpress, which applies the appearance to the editor.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public Mask.MaskProperties Mask { get; } = new Mask.MaskProperties();
        /// <summary>
        /// No editor here reads DisplayFormat, so text is shown as stored, unlike DevExpress, which
        /// formats the displayed value by it.
        /// </summary>
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get => caption; set { caption = value ?? ""; if (sahip != null) sahip.Text = caption; } }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>Düzenleyicilerin ortak tabanı: içinde bir WinForms denetimi taşır.</summary>
    public abstract class BaseEdit : Control
    {
        internal readonly RepositoryItem properties;
        protected Control ic;

        protected BaseEdit(RepositoryItem p, Control icDenetim)
        {
            properties = p;
            p.sahip = this;
            ic = icDenetim;
            ic.Dock = DockStyle.Fill;
            ic.TextChanged += (s, e) => OnTextChanged(e);
            Controls.Add(ic);
            Size = new Size(100, 22);
        }

        public object StyleController { get; set; }
        public override string Text { get => ic == null ? base.Text : ic.Text; set { if (ic == null) base.Text = value; else ic.Text = value; } }
        /// <summary>
        /// EditValue is always the editor's text, so a number or other object assigned here comes
        /// back as a string, unlike DevExpress, where a text editor's EditValue keeps the object
        /// given.
        /// </summary>
        public virtual object EditValue { get => Text; set => Text = value == null ? "" : Convert.ToString(value); }
    }

    /// <summary>Düzenleyicinin sağındaki küçük düğme: "…" ya da açılır liste oku.</summary>
    internal class KucukDugme : Button
    {
        internal bool Combo;
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Combo) { ControlPaint.DrawComboButton(e.Graphics, ClientRectangle, ButtonState.Normal); return; }
            ControlPaint.DrawButton(e.Graphics, ClientRectangle, ButtonState.Normal);
            TextRenderer.DrawText(e.Graphics, "…", Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        internal TextEdit(RepositoryItem p) : base(p, new TextBox()) { }
        public RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)properties;
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemTextEdit())
        {
            var tb = (TextBox)ic;
            tb.Multiline = true;
            tb.ScrollBars = ScrollBars.Vertical;
        }

        // Mono, içteki TextBox'ı oluştururken tek satır yüksekliğine indirir; yerleşim yeniden yapılır.
        protected override void OnCreateControl() { base.OnCreateControl(); PerformLayout(); }
    }

    public class ButtonEdit : TextEdit
    {
        public ButtonEdit() : base(new RepositoryItemButtonEdit())
        {
            // A single ellipsis button is shown whatever Properties.Buttons holds, and every click
            // reports its first entry, unlike DevExpress, which draws one button per entry and
            // reports the one pressed.
            var btn = new KucukDugme { Dock = DockStyle.Right, Width = 22 };
            btn.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(Properties.Buttons.Count > 0 ? Properties.Buttons[0] : new EditorButton()));
            Controls.Add(btn);
        }
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)properties;
        public event ButtonPressedEventHandler ButtonClick;
    }

    /// <summary>Açılır liste; QueryPopUp liste açılmadan önce gelir, orada yüklenen öğeler gösterilir.</summary>
    public class ComboBoxEdit : BaseEdit
    {
        readonly ComboBox cb;

        public ComboBoxEdit() : base(new RepositoryItemComboBox(), new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, IntegralHeight = false })
        {
            cb = (ComboBox)ic;
            Properties.Items.Degisti += OgeleriYukle;
            cb.DropDown += (s, e) =>
            {
                var a = new CancelEventArgs();
                QueryPopUp?.Invoke(this, a);
                if (a.Cancel) cb.DroppedDown = false;
            };
        }

        void OgeleriYukle()
        {
            string t = cb.Text;
            cb.BeginUpdate();
            cb.Items.Clear();
            cb.Items.AddRange(Properties.Items.ToArray());
            cb.EndUpdate();
            cb.Text = t;
        }

        public RepositoryItemComboBox Properties => (RepositoryItemComboBox)properties;
        public event CancelEventHandler QueryPopUp;
        public override object EditValue { get => cb.SelectedIndex >= 0 ? cb.SelectedItem : cb.Text; set => base.EditValue = value; }
        // Mono, metin değişince seçili öğeyi bırakmaz; bırakılmazsa aynı öğe yeniden seçilince metin gelmez.
        public override string Text { get => base.Text; set { if (cb.SelectedIndex >= 0 && value != cb.GetItemText(cb.SelectedItem)) cb.SelectedIndex = -1; base.Text = value; } }
    }

    /// <summary>İşaretli seçimli açılır liste: DataSource satırları DisplayMember ile gösterilir;
    /// EditValue işaretli ValueMember değerlerini, Text görünen adlarını ", " ile birleştirir.</summary>
    public class CheckedComboBoxEdit : BaseEdit
    {
        object editValue;

        public CheckedComboBoxEdit() : base(new RepositoryItemCheckedComboBoxEdit(), new TextBox { ReadOnly = true, BackColor = SystemColors.Window })
        {
            var btn = new KucukDugme { Dock = DockStyle.Right, Width = 20, Combo = true };
            btn.Click += (s, e) => Ac();
            ic.Click += (s, e) => Ac();
            Controls.Add(btn);
        }

        public RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)properties;
        public event CancelEventHandler QueryPopUp;

        List<KeyValuePair<string, object>> Satirlar()
        {
            var liste = new List<KeyValuePair<string, object>>();
            IList l = Properties.DataSource is IListSource ls ? ls.GetList() : Properties.DataSource as IList;
            if (l == null) return liste;
            foreach (object o in l)
            {
                var pd = TypeDescriptor.GetProperties(o);
                object gor = pd[Properties.DisplayMember]?.GetValue(o) ?? o, deg = pd[Properties.ValueMember]?.GetValue(o) ?? o;
                liste.Add(new KeyValuePair<string, object>(Convert.ToString(gor), deg));
            }
            return liste;
        }

        static string[] Parcala(string s) => (s ?? "").Split(',').Select(x => x.Trim()).Where(x => x != "").ToArray();

        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                var s = Satirlar();
                if (s.Count > 0) editValue = string.Join(", ", s.Where(x => Parcala(value).Contains(x.Key)).Select(x => Convert.ToString(x.Value)));
            }
        }

        public override object EditValue
        {
            get => editValue;
            set
            {
                editValue = value;
                var s = Satirlar();
                if (s.Count > 0) base.Text = string.Join(", ", s.Where(x => Parcala(Convert.ToString(value)).Contains(Convert.ToString(x.Value))).Select(x => x.Key));
            }
        }

        void Ac()
        {
            var a = new CancelEventArgs();
            QueryPopUp?.Invoke(this, a);
            if (a.Cancel) return;
            var s = Satirlar();
            var degerler = Parcala(Convert.ToString(editValue));
            var adlar = Parcala(Text);
            var clb = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None, IntegralHeight = false };
            foreach (var x in s)
                clb.Items.Add(x.Key, degerler.Length > 0 ? degerler.Contains(Convert.ToString(x.Value)) : adlar.Contains(x.Key));
            clb.Size = new Size(Math.Max(Width, 120), Math.Min(Math.Max(s.Count, 1), 12) * 18 + 6);
            var host = new ToolStripControlHost(clb) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = clb.Size };
            var dd = new ToolStripDropDown { Padding = Padding.Empty };
            dd.Items.Add(host);
            dd.Closed += (o, e) =>
            {
                var secili = s.Where((x, i) => clb.GetItemChecked(i)).ToList();
                editValue = string.Join(", ", secili.Select(x => Convert.ToString(x.Value)));
                base.Text = string.Join(", ", secili.Select(x => x.Key));
            };
            dd.Show(this, new Point(0, Height));
        }
    }

    public class CheckEdit : BaseEdit
    {
        readonly CheckBox cb;
        public CheckEdit() : base(new RepositoryItemCheckEdit(), new CheckBox())
        {
            cb = (CheckBox)ic;
            cb.CheckedChanged += (s, e) => CheckedChanged?.Invoke(this, e);
        }
        public RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)properties;
        public bool Checked { get => cb.Checked; set => cb.Checked = value; }
        public event EventHandler CheckedChanged;
        public override object EditValue { get => Checked; set => Checked = value is bool b ? b : Convert.ToBoolean(value ?? false); }
    }

    /// <summary>Tarih düzenleyici; Text "dd.MM.yyyy" biçimindedir, boş tarih EditValue null'dur.</summary>
    public class DateEdit : BaseEdit
    {
        /// <summary>
        /// Text uses this fixed pattern whatever the culture, unlike DevExpress, whose DateEdit
        /// formats by the culture's short date pattern unless DisplayFormat says otherwise.
        /// </summary>
        const string Bicim = "dd.MM.yyyy";
        readonly DateTimePicker dtp;
        bool bos = true;

        public DateEdit() : base(new RepositoryItem(), new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = " " })
        {
            dtp = (DateTimePicker)ic;
            dtp.ValueChanged += (s, e) => { if (bos) { bos = false; dtp.CustomFormat = Bicim; } };
        }

        public override object EditValue
        {
            get => bos ? null : (object)dtp.Value;
            set
            {
                if (value == null || value is DBNull || (value is string s && s.Trim() == "")) { bos = true; dtp.CustomFormat = " "; return; }
                DateTime d = value is DateTime dt ? dt : value is DateTimeOffset o ? o.DateTime : DateTime.Parse(Convert.ToString(value), CultureInfo.CurrentCulture);
                bos = false;
                dtp.CustomFormat = Bicim;
                dtp.Value = d;
            }
        }

        public DateTime DateTime { get => bos ? DateTime.MinValue : dtp.Value; set => EditValue = value; }
        public DateTimeOffset DateTimeOffset { get => new DateTimeOffset(DateTime.Ticks, TimeSpan.Zero); set => EditValue = value.DateTime; }

        public override string Text
        {
            get => dtp == null || bos ? "" : dtp.Value.ToString(Bicim, CultureInfo.CurrentCulture);
            set
            {
                if (dtp == null) return;
                if (DateTime.TryParseExact(value, Bicim, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime d) || DateTime.TryParse(value, out d)) EditValue = d;
                else EditValue = null;
            }
        }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        public object StyleController { get; set; }
    }

    public class SimpleButton : Button
    {
        public object StyleController { get; set; }
    }
}
