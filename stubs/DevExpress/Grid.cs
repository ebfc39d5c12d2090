// Stand-in for DevExpress.XtraGrid (GridControl, GridView, GridColumn): the paid DevExpress WinForms
// library is not served; this stand-in shows the grid with a System.Windows.Forms DataGridView.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>Izgara: içindeki DataGridView'e MainView'in sütunlarıyla DataSource'u (DataTable) bağlar.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        internal const int InvalidRowHandle = int.MinValue;
        internal readonly Izgara dgv;
        BaseView mainView;
        object dataSource;

        public GridControl()
        {
            dgv = new Izgara
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
                BackgroundColor = SystemColors.Window, RowHeadersWidth = 26, BindingContext = new BindingContext()
            };
            dgv.DataError += (s, e) => e.ThrowException = false;
            Controls.Add(dgv);
            Size = new Size(400, 200);
        }

        public BaseView MainView { get => mainView; set { mainView = value; if (value != null) value.GridControl = this; } }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public GridControlNavigator EmbeddedNavigator { get; } = new GridControlNavigator();
        /// <summary>
        /// The navigator settings are only stored and no navigator is drawn even when
        /// UseEmbeddedNavigator is true, unlike DevExpress, which shows it below the grid.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }
        /// <summary>
        /// Only a DataTable or a DataView gives auto-created columns and readable or writable cell
        /// values here; another list can still be shown, but GetRowCellValue gives null for its
        /// rows, unlike DevExpress, which reads any list source.
        /// </summary>
        public object DataSource { get => dataSource; set { dataSource = value; (mainView as GridView)?.Bagla(); } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Fare basılmadan önce ve bırakıldıktan sonra haber veren DataGridView.</summary>
    internal class Izgara : DataGridView
    {
        internal Action<HitTestInfo> basmadan;
        internal Action birakinca;
        protected override void OnMouseDown(MouseEventArgs e) { basmadan?.Invoke(HitTest(e.X, e.Y)); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); birakinca?.Invoke(); }
    }

    public class GridControlNavigator
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        public Padding Margin { get; set; }
        public string TextStringFormat { get; set; }
    }

    public class NavigatorButtons
    {
        public NavigatorButton Append { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton Remove { get; } = new NavigatorButton();
    }

    public class NavigatorButton
    {
        public bool Visible { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        protected GridControl grid;
        public string Name { get; set; }
        public GridControl GridControl { get => grid; set { if (grid == value) return; grid = value; Baglandi(); } }
        internal virtual void Baglandi() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        internal Action degisti;
        bool allowEdit = true;
        public bool AllowEdit { get => allowEdit; set { allowEdit = value; degisti?.Invoke(); } }
    }

    public class GridColumn
    {
        internal GridView view;
        internal int visibleIndex = -1, width = 75;
        string fieldName = "", caption = "";
        RepositoryItem columnEdit;

        public GridColumn() { OptionsColumn.degisti = () => view?.Yenile(); }
        public string Name { get; set; } = "";
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; view?.Yenile(); } }
        public string Caption { get => caption; set { caption = value ?? ""; view?.Yenile(); } }
        /// <summary>
        /// MinWidth is not enforced; Width only keeps the shown column at least 5 pixels wide,
        /// unlike DevExpress, which keeps a column no narrower than MinWidth.
        /// </summary>
        public int MinWidth { get; set; }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; view?.Yenile(); } }

        public int Width
        {
            get => width;
            set { width = value; var dc = view?.DgvKolon(this); if (dc != null) dc.Width = Math.Max(value, 5); }
        }

        public bool Visible
        {
            get => visibleIndex >= 0;
            set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; }
        }

        /// <summary>Görünen sütunlar arasındaki sırası; -1 gizli.</summary>
        public int VisibleIndex
        {
            get => visibleIndex;
            set
            {
                if (view == null || view.baslatiliyor) { visibleIndex = value < 0 ? -1 : value; return; }
                var digerleri = view.GorunenKolonlar().Where(c => c != this).ToList();
                if (value >= 0) digerleri.Insert(Math.Min(value, digerleri.Count), this);
                else visibleIndex = -1;
                for (int i = 0; i < digerleri.Count; i++) digerleri[i].visibleIndex = i;
                view.Yenile();
            }
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly GridView view;
        internal GridColumnCollection(GridView v) { view = v; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) { c.view = view; Items.Add(c); } view.Duzenle(); }
        protected override void InsertItem(int index, GridColumn item) { item.view = view; base.InsertItem(index, item); view.Duzenle(); }
        protected override void RemoveItem(int index) { this[index].view = null; base.RemoveItem(index); view.Duzenle(); }
        protected override void ClearItems() { foreach (var c in this) c.view = null; base.ClearItems(); view.Duzenle(); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CheckBoxRowSelect }

    public class GridOptionsSelection
    {
        internal Action degisti;
        bool multiSelect;
        GridMultiSelectMode mod;
        public bool MultiSelect { get => multiSelect; set { multiSelect = value; degisti?.Invoke(); } }
        public GridMultiSelectMode MultiSelectMode { get => mod; set { mod = value; degisti?.Invoke(); } }
    }

    public class GridOptionsBehavior
    {
        internal Action degisti;
        bool editable = true;
        public bool Editable { get => editable; set { editable = value; degisti?.Invoke(); } }
    }

    public class GridOptionsView
    {
        /// <summary>
        /// No group panel is drawn whatever this says, unlike DevExpress, which shows the group
        /// panel by default.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    /// <summary>Satır numaraları (row handle) DataGridView'deki görünüm sırasındaki satırlardır.</summary>
    public class GridView : BaseView
    {
        internal bool baslatiliyor;
        bool esitleniyor;
        int odak = GridControl.InvalidRowHandle;
        GridColumn odakKolon;
        int[] oncekiSecim = new int[0];

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsSelection.degisti = Ayarla;
            OptionsBehavior.degisti = Yenile;
        }

        public GridColumnCollection Columns { get; }
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public int DetailHeight { get; set; }

        public event RowClickEventHandler RowClick;
        public event EventHandler DoubleClick;
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        Izgara Dgv => grid?.dgv;
        DataTable Tablo => grid?.DataSource is DataView dv ? dv.Table : grid?.DataSource as DataTable;

        public override void BeginInit() => baslatiliyor = true;
        public override void EndInit() { baslatiliyor = false; Duzenle(); }

        internal IEnumerable<GridColumn> GorunenKolonlar() => Columns.Where(c => c.visibleIndex >= 0).OrderBy(c => c.visibleIndex).ToList();

        /// <summary>Görünen sütunları 0'dan başlayarak yeniden numaralar ve ızgarayı kurar.</summary>
        internal void Duzenle()
        {
            if (baslatiliyor) return;
            int i = 0;
            foreach (var c in GorunenKolonlar()) c.visibleIndex = i++;
            Yenile();
        }

        internal DataGridViewColumn DgvKolon(GridColumn c) => Dgv?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(d => d.Tag == c);

        internal void Yenile()
        {
            if (Dgv == null || baslatiliyor) return;
            esitleniyor = true;
            var tablo = Tablo;
            // Bağlıyken eklenen her sütunda Mono yeniden bağlar ve eski yatay kaydırma konumuyla
            // (artık olmayan sütunlarla) hemen çizer: sütunlar bağ çözülmüşken kurulur.
            Dgv.DataSource = null;
            Dgv.Columns.Clear();
            foreach (var c in GorunenKolonlar())
            {
                // Every column is a text column: of the repository items only a combo box gets an
                // editor, opened by ComboAc on a left click, and other ColumnEdit items show as
                // plain text, unlike DevExpress, which shows the ColumnEdit editor in the cell.
                var dc = new DataGridViewTextBoxColumn { HeaderText = c.Caption != "" ? c.Caption : c.FieldName, Width = Math.Max(c.Width, 5), Tag = c, SortMode = DataGridViewColumnSortMode.Automatic };
                dc.ReadOnly = !c.OptionsColumn.AllowEdit || c.ColumnEdit is RepositoryItemComboBox;
                if (tablo == null || tablo.Columns.Contains(c.FieldName)) dc.DataPropertyName = c.FieldName;
                Dgv.Columns.Add(dc);
            }
            Dgv.ReadOnly = !OptionsBehavior.Editable;
            Dgv.DataSource = grid.DataSource;
            if (KutuluSecim) Dgv.ClearSelection();
            esitleniyor = false;
            Ayarla();
        }

        void Ayarla()
        {
            if (Dgv == null) return;
            Dgv.MultiSelect = OptionsSelection.MultiSelect;
            Dgv.Invalidate();
        }

        internal void Bagla()
        {
            var tablo = Tablo;
            if (Columns.Count == 0 && tablo != null)
                Columns.AddRange(tablo.Columns.Cast<DataColumn>().Select((k, i) => new GridColumn { FieldName = k.ColumnName, Caption = k.Caption, visibleIndex = i }).ToArray());
            Yenile();
            odak = DataRowCount > 0 ? 0 : GridControl.InvalidRowHandle;
            oncekiSecim = GetSelectedRows();
        }

        internal override void Baglandi()
        {
            var d = Dgv;
            if (d == null) return;
            // İşaret kutulu seçimde satır başına tıklamak o satırın seçimini değiştirir; düzenlenebilir
            // hücreye tıklamak seçimi bozmaz.
            int[] tikOncesi = null;
            d.basmadan = h =>
            {
                bool basta = h.Type == DataGridViewHitTestType.RowHeader;
                if (!KutuluSecim || h.RowIndex < 0 || !(basta || h.Type == DataGridViewHitTestType.Cell && Duzenlenebilir(h.ColumnIndex))) return;
                tikOncesi = GetSelectedRows();
                if (basta) tikOncesi = tikOncesi.Contains(h.RowIndex) ? tikOncesi.Where(i => i != h.RowIndex).ToArray() : tikOncesi.Concat(new[] { h.RowIndex }).ToArray();
                koruma = true;
            };
            d.birakinca = () =>
            {
                if (tikOncesi == null) return;
                var secim = tikOncesi;
                tikOncesi = null;
                SecimiKur(secim);
            };
            d.CellMouseClick += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                odak = e.RowIndex;
                RowClick?.Invoke(this, new RowClickEventArgs(e, e.RowIndex));
                if (e.Button == MouseButtons.Left && e.ColumnIndex >= 0) ComboAc(e.RowIndex, e.ColumnIndex);
            };
            d.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DoubleClick?.Invoke(this, EventArgs.Empty); };
            d.CurrentCellChanged += (s, e) => { if (d.CurrentCellAddress.Y >= 0) { odak = d.CurrentCellAddress.Y; odakKolon = d.Columns[d.CurrentCellAddress.X].Tag as GridColumn; } };
            d.SelectionChanged += (s, e) => SecimDegisti();
            d.DataBindingComplete += (s, e) => { if (KutuluSecim) d.ClearSelection(); };
            d.CellFormatting += (s, e) =>
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || CustomDrawCell == null) return;
                var a = new AppearanceObject();
                ciziliyor = true;
                try { CustomDrawCell(this, new RowCellCustomDrawEventArgs(e.RowIndex, d.Columns[e.ColumnIndex].Tag as GridColumn, a)); }
                finally { ciziliyor = false; }
                // Only the background colour from the appearance is applied, and the handler gets
                // no graphics, bounds or Handled flag, unlike DevExpress, which lets the handler
                // draw the cell itself.
                if (!a.BackColor.IsEmpty) e.CellStyle.BackColor = a.BackColor;
            };
            d.ColumnWidthChanged += (s, e) => { if (!esitleniyor && e.Column.Tag is GridColumn c) c.width = e.Column.Width; };
            d.ColumnDisplayIndexChanged += (s, e) =>
            {
                if (esitleniyor) return;
                foreach (DataGridViewColumn dc in d.Columns) if (dc.Tag is GridColumn c) c.visibleIndex = dc.DisplayIndex;
            };
            d.RowPostPaint += (s, e) =>
            {
                // Check boxes for CheckBoxRowSelect are painted inside the row header, unlike
                // DevExpress, which adds a separate check box column.
                if (KutuluSecim)
                    CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.RowBounds.X + 6, e.RowBounds.Y + (e.RowBounds.Height - 13) / 2),
                        d.Rows[e.RowIndex].Selected ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
            };
            d.ColumnHeaderMouseClick += (s, e) =>
            {
                if (e.Button != MouseButtons.Right) return;
                var menu = new ContextMenuStrip();
                foreach (var c in Columns)
                {
                    var kolon = c;
                    menu.Items.Add(new ToolStripMenuItem(c.Caption != "" ? c.Caption : c.FieldName, null, (o, a) => kolon.Visible = !kolon.Visible) { Checked = c.Visible });
                }
                menu.Show(d, d.PointToClient(Cursor.Position));
            };
            Yenile();
        }

        void ComboAc(int satir, int kolon)
        {
            var d = Dgv;
            var c = d.Columns[kolon].Tag as GridColumn;
            if (!(c?.ColumnEdit is RepositoryItemComboBox ri) || !OptionsBehavior.Editable || !c.OptionsColumn.AllowEdit) return;
            var cb = new ComboBox { Bounds = d.GetCellDisplayRectangle(kolon, satir, false), Font = d.Font, DropDownStyle = ComboBoxStyle.DropDown };
            cb.Items.AddRange(ri.Items.ToArray());
            cb.Text = Convert.ToString(GetRowCellValue(satir, c));
            bool bitti = false;
            void Bitir(bool kaydet)
            {
                if (bitti) return;
                bitti = true;
                if (kaydet) SetRowCellValue(satir, c, cb.Text);
                d.BeginInvoke((Action)(() => { d.Controls.Remove(cb); cb.Dispose(); d.Focus(); }));
            }
            cb.SelectionChangeCommitted += (s, e) => { cb.Text = Convert.ToString(cb.SelectedItem); Bitir(true); };
            cb.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Bitir(true); else if (e.KeyCode == Keys.Escape) Bitir(false); };
            cb.Leave += (s, e) => Bitir(true);
            d.Controls.Add(cb);
            cb.Focus();
        }

        bool KutuluSecim => OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect;
        bool Duzenlenebilir(int kolon) => OptionsBehavior.Editable && Dgv.Columns[kolon].Tag is GridColumn c && c.OptionsColumn.AllowEdit;
        bool koruma, ciziliyor;

        /// <summary>Seçimi verilen satırlara kurar; aradaki değişiklikler tek bir SelectionChanged olur.</summary>
        void SecimiKur(IEnumerable<int> satirlar)
        {
            koruma = true;
            Dgv.ClearSelection();
            foreach (int i in satirlar) if (IsValidRowHandle(i)) Dgv.Rows[i].Selected = true;
            koruma = false;
            SecimDegisti();
        }

        void SecimDegisti()
        {
            if (koruma) return;
            var yeni = GetSelectedRows();
            var fark = yeni.Except(oncekiSecim).Concat(oncekiSecim.Except(yeni)).ToArray();
            bool eklendi = yeni.Length >= oncekiSecim.Length;
            oncekiSecim = yeni;
            if (fark.Length == 0) return;
            SelectionChanged?.Invoke(this, fark.Length == 1
                ? new DevExpress.Data.SelectionChangedEventArgs(eklendi ? CollectionChangeAction.Add : CollectionChangeAction.Remove, fark[0])
                : new DevExpress.Data.SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }

        public int DataRowCount => Dgv?.Rows.Count ?? 0;
        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < DataRowCount;

        DataRow Satir(int h) => IsValidRowHandle(h) ? (Dgv.Rows[h].DataBoundItem as DataRowView)?.Row : null;

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            // Yazılmakta olan hücre değeri okunmadan önce kaydedilir (çizim sırasında değil).
            if (Dgv != null && !ciziliyor && Dgv.IsCurrentCellInEditMode) Dgv.EndEdit();
            var r = Satir(rowHandle);
            return r != null && r.Table.Columns.Contains(fieldName ?? "") ? r[fieldName] : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) => GetRowCellValue(rowHandle, column?.FieldName);

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            var r = Satir(rowHandle);
            if (r != null && r.Table.Columns.Contains(fieldName ?? "")) r[fieldName] = value ?? DBNull.Value;
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value) => SetRowCellValue(rowHandle, column?.FieldName, value);

        public int FocusedRowHandle
        {
            get => IsValidRowHandle(odak) ? odak : GridControl.InvalidRowHandle;
            set
            {
                if (!IsValidRowHandle(value)) return;
                odak = value;
                var dc = (odakKolon != null ? DgvKolon(odakKolon) : null) ?? Dgv.Columns.Cast<DataGridViewColumn>().FirstOrDefault();
                if (dc != null) Dgv.CurrentCell = Dgv.Rows[value].Cells[dc.Index];
            }
        }

        public GridColumn FocusedColumn
        {
            get => odakKolon ?? GorunenKolonlar().FirstOrDefault();
            set
            {
                odakKolon = value;
                var dc = value != null ? DgvKolon(value) : null;
                if (dc == null || !IsValidRowHandle(odak)) return;
                var secim = GetSelectedRows();
                koruma = true;
                Dgv.CurrentCell = Dgv.Rows[odak].Cells[dc.Index];
                SecimiKur(secim);
            }
        }

        public int[] GetSelectedRows()
        {
            if (Dgv == null) return new int[0];
            if (!OptionsSelection.MultiSelect) return IsValidRowHandle(FocusedRowHandle) ? new[] { FocusedRowHandle } : new int[0];
            return Dgv.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        public int SelectedRowsCount => GetSelectedRows().Length;

        public void SelectRow(int rowHandle) { if (IsValidRowHandle(rowHandle)) Dgv.Rows[rowHandle].Selected = true; }

        public void ClearSelection() => Dgv?.ClearSelection();

        /// <summary>Sütunların sırasını, genişliğini ve görünürlüğünü satır satır yazar.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            // The layout is written as tab-separated text lines, not the XML that DevExpress
            // writes, so a layout saved by one cannot be restored by the other.
            using (var w = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
                foreach (var c in Columns) w.WriteLine(string.Join("\t", c.Name, c.FieldName, c.visibleIndex, c.width));
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            using (var r = new StreamReader(stream, Encoding.UTF8, false, 1024, true))
            {
                string satir;
                while ((satir = r.ReadLine()) != null)
                {
                    var p = satir.Split('\t');
                    if (p.Length < 4) continue;
                    var c = Columns.FirstOrDefault(k => p[0] != "" ? k.Name == p[0] : k.FieldName == p[1]);
                    if (c == null) continue;
                    c.visibleIndex = int.Parse(p[2]);
                    c.width = int.Parse(p[3]);
                }
            }
            Duzenle();
        }
    }
}
