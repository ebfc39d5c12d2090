/*
 * Derives per-line invoice amounts (base quantity, chained discounts, excise and VAT) in a
 * DataTable, sums those lines into footer totals, and saves a whole invoice in one SQL
 * transaction, together with its stock movements, account movement and VAT breakdown. It also
 * turns query results and lists into DataTables for reporting, bulk-updates stock fields, stores
 * document strings, evaluates user formulas by compiling them at runtime, shows a wait form and
 * writes scheduler appointments. Every database helper reuses one SqlCommand and clears its
 * parameters, type and text before each call, so calls on the same command must not overlap. The
 * totals, the VAT breakdown and the save all read the columns that FaturaKalemDetayHesapla fills,
 * so it has to run on the lines first.
 */
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraSplashScreen;
using BRIRODOR.Fatura;
using BRIRODOR.Stok;
using IDUtils.Genel;
using MineTra;
using MineTra.Fatura;
using MineTra.Genel;
using MineTra.HesaplamaMotoru;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BRIRODOR
{
    /// <summary>
    /// Static helpers take their command as an argument; instance methods use the command given to
    /// the constructor.
    /// </summary>
    public class SelveNia
    {
        /// <summary>
        /// Command used by the instance methods. It stays null when the constructor received null,
        /// and any instance method then throws a NullReferenceException on first use.
        /// </summary>
        SqlCommand Sorgu;
        public SelveNia(SqlCommand sorgu)
        {
            // A null argument leaves the field unset; the constructor does not throw.
            if (sorgu != null)
            {
                Sorgu = sorgu;
            }
        }
        /// <summary>
        /// Looks up the unit divisor for a stock code and unit through p_fat_StokBirimPaydaGetir.
        /// It returns 1 when the procedure gives no row, so an unknown unit counts one to one with
        /// the base unit. It overwrites the command's type, text and parameters, so the caller must
        /// set them again before reusing the command.
        /// </summary>
        private static decimal StokPaydaGetir(string stokKod, string birimKod, SqlCommand Sorgu)
        {
            decimal Payda = 1;
            // Parameters left from an earlier call on the shared command must be removed, or the
            // procedure would receive extra arguments.
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.StoredProcedure;
            Sorgu.CommandText = "p_fat_StokBirimPaydaGetir";
            Sorgu.Parameters.AddWithValue("@StokKod", stokKod);
            Sorgu.Parameters.AddWithValue("@BirimKodu", birimKod);
            // The reader is disposed before returning, so the same connection can run the next
            // command. Without MARS, SqlClient allows only one open reader per connection.
            using (var rd = Sorgu.ExecuteReader())
            {
                // Only the first row is read. A DBNull Payda in that row makes Convert.ToDecimal
                // throw InvalidCastException.
                if (rd.Read())
                {
                    Payda = Convert.ToDecimal(rd["Payda"]);
                }
            }
            return Payda;
        }
        //Raporlama Modülü için
        public static DataTable IQueryableConvert<T>(IQueryable query) where T : class
        {
            //Property list of type
            DataTable dtable = new DataTable();
            // Builds one column per public property of T, unwrapping Nullable<X> to X because a
            // DataColumn cannot hold a nullable type. It then adds computed columns chosen by T's
            // simple name and fills one row per item, in the order the query yields them. If T
            // already has a property with the name of an added column, Add throws
            // DuplicateNameException.
            List<PropertyInfo> props = typeof(T).GetProperties().ToList();
            // Only the short type name is compared, so any entity class with one of these names
            // gets the extra columns, whatever its namespace.
            string Entityadi = typeof(T).Name;

            //Add Columns in datatable.
            foreach (PropertyInfo prop in props)
            { dtable.Columns.Add(new DataColumn { ColumnName = prop.Name, DataType = prop.PropertyType.IsGenericType && prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>) ? prop.PropertyType.GenericTypeArguments[0] : prop.PropertyType }); }
            // Account movement rows get a running balance and a debit/credit label.
            if (Entityadi == "CariHareketleri")
            {
                dtable.Columns.Add(new DataColumn { ColumnName = "Bakiye", DataType = typeof(decimal) });
                dtable.Columns.Add(new DataColumn { ColumnName = "BakiyeTipi", DataType = typeof(string) });
            }
            // Account rows get label columns only. BakiyeTipi is filled below only when the table
            // also has Bakiye, Borc and Alacak columns, which means T itself must declare them.
            if (Entityadi == "Cariler")
            {
                dtable.Columns.Add(new DataColumn { ColumnName = "BakiyeTipi", DataType = typeof(string) });
                dtable.Columns.Add(new DataColumn { ColumnName = "DovizBakiyeTipi", DataType = typeof(string) });
            }
            // Stock movement rows get a Bakiye column, but only the CariHareketleri branch below
            // writes a running value into it.
            if (Entityadi == "StokHareketleri")
            {
                dtable.Columns.Add(new DataColumn { ColumnName = "Bakiye", DataType = typeof(decimal) });
            }
            // The running balance is carried across rows and depends on the query's order. An
            // unordered query gives balances in whatever order the provider returns.
            decimal bakiye = 0;
            foreach (T item in query)
            {
                // Each new row starts with every cell DBNull until a property value is copied in.
                DataRow dr = dtable.NewRow();
                foreach (PropertyInfo prop in props)
                {
                    object value = prop.GetValue(item);
                    // Null property values are skipped, so those cells stay DBNull.
                    if (value != null)
                    {
                        dr[prop.Name] = value;
                    }
                }
                // Balance work needs all three columns; rows of types that lack Borc or Alacak
                // skip it.
                if (dtable.Columns.Contains("Bakiye") && dtable.Columns.Contains("Borc") && dtable.Columns.Contains("Alacak"))
                {
                    if (Entityadi == "CariHareketleri")
                    {
                        // Example: rows with Borc/Alacak of 100/0 and then 0/30 give balances 100
                        // and then 70. ToDecimal turns blank cells into 0, so a missing side
                        // counts as nothing.
                        decimal borc = ToDecimal(dr["Borc"]) - ToDecimal(dr["Alacak"]);
                        bakiye += borc;
                        dr["Bakiye"] = bakiye;
                    }
                    // The label follows the sign of the row's Bakiye: 70 gives Borç, -20 gives
                    // Alacak and 0 gives Sıfır.
                    if (dtable.Columns.Contains("BakiyeTipi"))
                    {
                        decimal bakiyedegeri = ToDecimal(dr["Bakiye"]);
                        dr["BakiyeTipi"] = bakiyedegeri > 0 ? "Borç" : bakiyedegeri < 0 ? "Alacak" : "Sıfır";
                    }
                }
                dtable.Rows.Add(dr);
            }
            return dtable;
        }

        /// <summary>
        /// Treats null and DBNull as 0, so report rows with empty amounts can still be summed. Any
        /// other value goes through Convert.ToDecimal, which throws if the value is not numeric.
        /// </summary>
        private static decimal ToDecimal(object p)
        {
            return p != null && p.GetType() != typeof(DBNull) ? Convert.ToDecimal(p) : 0;
        }

        /// <summary>
        /// Listeyi tabloya çevirir.
        /// </summary>
        public static DataTable ListToDataTable<T>(BindingList<T> items, string name)
        {
            // Columns follow the public instance properties of T in reflection order, with
            // Nullable<X> unwrapped to X. Each item becomes a row whose values are read in the
            // same order, so the object array lines up with the columns by index.
            DataTable dataTable = new DataTable(name);
            //Get all the properties
            PropertyInfo[] Props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo prop in Props)
            {
                Type tp = prop.PropertyType.IsGenericType && prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>) ? Nullable.GetUnderlyingType(prop.PropertyType) : prop.PropertyType;
                dataTable.Columns.Add(prop.Name, tp);
            }
            foreach (T item in items)
            {
                // GetValue is called with no index arguments, so T must not expose a public
                // indexer; an indexer property would throw TargetParameterCountException.
                var values = new object[Props.Length];
                for (var i = 0; i < Props.Length; i++)
                {
                    values[i] = Props[i].GetValue(item, null);
                }
                // Rows.Add stores null values in the array as DBNull.
                dataTable.Rows.Add(values);
            }
            return dataTable;
        }
        /// <summary>
        /// Joins the given column's values from every row with commas; for example, rows holding 5,
        /// 7 and 9 give "5,7,9". DefaultIfEmpty makes an empty table return an empty string instead
        /// of letting Aggregate throw. DBNull cells come out as empty strings, which leaves
        /// adjacent commas.
        /// </summary>
        public static string KisitOlustur(DataTable table, string tip)
        {
            return table.AsEnumerable().Select(row => row[tip].ToString()).DefaultIfEmpty("").Aggregate((s1, s2) => s1 + ("," + s2));
        }
        /// <summary>
        /// Fills the derived amount columns of each invoice line in place and returns the same
        /// table. KdvDahil decides the path: "Hariç" treats Fiyat as net of VAT, "Dahil" treats it
        /// as including VAT, and any other value gets only TemelMiktar and Tutar before the shared
        /// tail. Intermediate results round to OndalikFiyat + 1 digits. Each row makes one
        /// stored-procedure call for its unit divisor, and the table must already contain every
        /// column written here.
        /// </summary>
        public static DataTable FaturaKalemDetayHesapla(DataTable dt, GenelParametre stokParametre, SqlCommand Sorgu)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The unit divisor converts the entered quantity to the stock's base unit: 3 boxes
                // with a divisor of 12 give TemelMiktar 36.
                var payda = StokPaydaGetir(Convert.ToString(dt.Rows[i]["StokKod"]), Convert.ToString(dt.Rows[i]["Birim"]), Sorgu);
                dt.Rows[i]["TemelMiktar"] = payda * Convert.ToDecimal(dt.Rows[i]["Miktar"]);
                // Gross line amount before any discount or tax. A DBNull Fiyat or Miktar throws
                // InvalidCastException here, before any of the blank checks further down.
                dt.Rows[i]["Tutar"] = Convert.ToDecimal(dt.Rows[i]["Fiyat"]) * Convert.ToDecimal(dt.Rows[i]["Miktar"]);
              
                // The comparison is exact and case-sensitive, so a value spelled any other way
                // falls through to neither branch.
                if (Convert.ToString(dt.Rows[i]["KdvDahil"]) == "Hariç")
                {
                    if (Convert.ToString(dt.Rows[i]["Tutar"]).Length > 0)
                    {
                        decimal indirimlitutar = Convert.ToDecimal(dt.Rows[i]["Tutar"]);
                        // Discounts apply only to a positive amount. A zero or negative Tutar is
                        // taken unchanged as the discounted amount.
                        if (indirimlitutar > 0)
                        {
                            // The six percentages are chained, not added, and each step is
                            // rounded. With Tutar 100, Iskonto1 10 and Iskonto2 5, the amount goes
                            // 100 → 90 → 85.5, a total reduction of 14.5 rather than 15. All six
                            // Iskonto columns must exist and hold numbers in this branch.
                            indirimlitutar = Math.Round(indirimlitutar * (1 - (Convert.ToDecimal(dt.Rows[i]["Iskonto1"]) / 100)), stokParametre.OndalikFiyat + 1);
                            indirimlitutar = Math.Round(indirimlitutar * (1 - (Convert.ToDecimal(dt.Rows[i]["Iskonto2"]) / 100)), stokParametre.OndalikFiyat + 1);
                            indirimlitutar = Math.Round(indirimlitutar * (1 - (Convert.ToDecimal(dt.Rows[i]["Iskonto3"]) / 100)), stokParametre.OndalikFiyat + 1);
                            indirimlitutar = Math.Round(indirimlitutar * (1 - (Convert.ToDecimal(dt.Rows[i]["Iskonto4"]) / 100)), stokParametre.OndalikFiyat + 1);
                            indirimlitutar = Math.Round(indirimlitutar * (1 - (Convert.ToDecimal(dt.Rows[i]["Iskonto5"]) / 100)), stokParametre.OndalikFiyat + 1);
                            indirimlitutar = Math.Round(indirimlitutar * (1 - (Convert.ToDecimal(dt.Rows[i]["Iskonto6"]) / 100)), stokParametre.OndalikFiyat + 1);
                        }
                        // IndirimTutari is the gross minus the chained result, 14.5 in the example
                        // above.
                        dt.Rows[i]["IndirimTutari"] = Convert.ToDecimal(dt.Rows[i]["Tutar"]) - indirimlitutar;
                        dt.Rows[i]["IndirimliTutar"] = indirimlitutar;
                        if (dt.Columns.Contains("IskontoTutar1"))
                        {
                            if (Convert.ToDecimal(dt.Rows[i]["IskontoTutar1"]) == 0 && Convert.ToDecimal(dt.Rows[i]["IskontoTutar2"]) == 0 && Convert.ToDecimal(dt.Rows[i]["IskontoTutar3"]) == 0 && Convert.ToDecimal(dt.Rows[i]["IskontoTutar4"]) == 0 && Convert.ToDecimal(dt.Rows[i]["IskontoTutar5"]) == 0 && Convert.ToDecimal(dt.Rows[i]["IskontoTutar6"]) == 0 && Convert.ToDecimal(dt.Rows[i]["Iskonto1"]) == 0 && Convert.ToDecimal(dt.Rows[i]["Iskonto2"]) == 0 && Convert.ToDecimal(dt.Rows[i]["Iskonto3"]) == 0 && Convert.ToDecimal(dt.Rows[i]["Iskonto4"]) == 0 && Convert.ToDecimal(dt.Rows[i]["Iskonto5"]) == 0 && Convert.ToDecimal(dt.Rows[i]["Iskonto6"]) == 0)
                            {
                                dt.Rows[i]["IndirimTutari"] = Convert.ToDecimal(dt.Rows[i]["Tutar"]) - indirimlitutar;
                                dt.Rows[i]["IndirimliTutar"] = indirimlitutar;
                            }
                        }
                    }
                    // With excise enabled, blank Fiyat, IndirimliTutar and Otv are first written
                    // as "0", so the conversions below do not fail on empty text.
                    if (stokParametre.OtvKullan)
                    {
                        if (Convert.ToString(dt.Rows[i]["Fiyat"]).Length == 0) dt.Rows[i]["Fiyat"] = "0";
                        if (Convert.ToString(dt.Rows[i]["IndirimliTutar"]).Length == 0) dt.Rows[i]["IndirimliTutar"] = "0";
                        if (Convert.ToString(dt.Rows[i]["Otv"]).Length == 0) dt.Rows[i]["Otv"] = "0";
                        decimal Fiyat = Convert.ToDecimal(dt.Rows[i]["Fiyat"]);
                        decimal indirimlitutar = Convert.ToDecimal(dt.Rows[i]["IndirimliTutar"]);
                        decimal stokotv = Convert.ToDecimal(dt.Rows[i]["Otv"]);
                        // Unit price with excise added on top; it is not rounded.
                        dt.Rows[i]["OtvliBirimFiyat"] = Fiyat * (1 + (stokotv / 100));
                        dt.Rows[i]["OtvliTutar"] = Math.Round(indirimlitutar * (1 + (stokotv / 100)), stokParametre.OndalikFiyat + 1);
                        // The excise amount is the rounded excise-inclusive total minus the
                        // discounted amount; 100 at 10% gives OtvliTutar 110 and OtvTutari 10.
                        dt.Rows[i]["OtvTutari"] = Math.Round(indirimlitutar * (1 + (stokotv / 100)), stokParametre.OndalikFiyat + 1) - indirimlitutar;
                        decimal rowindirimlitutar = Convert.ToDecimal(dt.Rows[i]["IndirimliTutar"]);
                        // Both indirimlitutar and rowindirimlitutar hold the same discounted
                        // amount a, so this is round(a × (1 + otv/100) + a) − a, which equals the
                        // excise-inclusive total: 100 at 10% becomes 110. VAT below is then
                        // calculated on that excise-inclusive base.
                        dt.Rows[i]["IndirimliTutar"] = Math.Round(indirimlitutar * (1 + (stokotv / 100)) + rowindirimlitutar, stokParametre.OndalikFiyat + 1) - indirimlitutar;
                    }
                    else
                    {
                        // Without excise, the excise columns are set to zero so values from an
                        // earlier pass do not remain.
                        dt.Rows[i]["OtvliBirimFiyat"] = 0;
                        dt.Rows[i]["OtvTutari"] = 0;
                        dt.Rows[i]["OtvliTutar"] = 0;
                    }
                    // The blank guards are repeated because the excise branch may not have run.
                    if (Convert.ToString(dt.Rows[i]["Fiyat"]).Length == 0) dt.Rows[i]["Fiyat"] = "0";
                    if (Convert.ToString(dt.Rows[i]["IndirimliTutar"]).Length == 0) dt.Rows[i]["IndirimliTutar"] = "0";
                    if (Convert.ToString(dt.Rows[i]["Kdv"]).Length == 0) dt.Rows[i]["Kdv"] = "0";
                    decimal Fiyat_ = Convert.ToDecimal(dt.Rows[i]["Fiyat"]);
                    decimal indirimlitutar_ = Convert.ToDecimal(dt.Rows[i]["IndirimliTutar"]);
                    decimal stokkdv = Convert.ToDecimal(dt.Rows[i]["Kdv"]);
                    // Continuing with IndirimliTutar 110 and Kdv 20: KdvliTutar is round(110 ×
                    // 1.2) = 132 and KdvTutari is 22. The unit price with VAT is left unrounded.
                    dt.Rows[i]["KdvliBirimFiyat"] = Fiyat_ * (1 + (stokkdv / 100));
                    dt.Rows[i]["KdvliTutar"] = Math.Round(indirimlitutar_ * (1 + (stokkdv / 100)), stokParametre.OndalikFiyat + 1);
                    dt.Rows[i]["KdvTutari"] = Math.Round(indirimlitutar_ * (1 + (stokkdv / 100)), stokParametre.OndalikFiyat + 1) - indirimlitutar_;
                    // In this branch the entered price is already net of VAT, so it is copied as
                    // the VAT-free unit price.
                    dt.Rows[i]["KdvsizBirimfiyat"] = Convert.ToDecimal(dt.Rows[i]["Fiyat"]);
                }
                else if (Convert.ToString(dt.Rows[i]["KdvDahil"]) == "Dahil")
                {
                    // Here Tutar includes VAT. VAT is stripped first, and the discounts then work
                    // on the net figure.
                    if (Convert.ToString(dt.Rows[i]["Tutar"]).Length > 0)
                    {
                        decimal kdvsiztutar = Convert.ToDecimal(dt.Rows[i]["Tutar"]);
                        decimal gelenkdv = 0;
                        // A blank Kdv counts as 0%, so the amount is taken as already net.
                        if (Convert.ToString(dt.Rows[i]["Kdv"]).Length > 0) gelenkdv = Convert.ToDecimal(dt.Rows[i]["Kdv"]);
                        // Blank discount cells are written as 0. Iskonto1 is required; Iskonto2 to
                        // Iskonto6 are optional here, and an absent column counts as no discount.
                        if (Convert.ToString(dt.Rows[i]["Iskonto1"]).Trim().Length == 0) dt.Rows[i]["Iskonto1"] = 0;
                        if (dt.Columns.Contains("Iskonto2") && Convert.ToString(dt.Rows[i]["Iskonto2"]).Trim().Length == 0) dt.Rows[i]["Iskonto2"] = 0;
                        if (dt.Columns.Contains("Iskonto3") && Convert.ToString(dt.Rows[i]["Iskonto3"]).Trim().Length == 0) dt.Rows[i]["Iskonto3"] = 0;
                        if (dt.Columns.Contains("Iskonto4") && Convert.ToString(dt.Rows[i]["Iskonto4"]).Trim().Length == 0) dt.Rows[i]["Iskonto4"] = 0;
                        if (dt.Columns.Contains("Iskonto5") && Convert.ToString(dt.Rows[i]["Iskonto5"]).Trim().Length == 0) dt.Rows[i]["Iskonto5"] = 0;
                        if (dt.Columns.Contains("Iskonto6") && Convert.ToString(dt.Rows[i]["Iskonto6"]).Trim().Length == 0) dt.Rows[i]["Iskonto6"] = 0;

                        // Example: Tutar 120 with Kdv 20 gives a net 120 / 1.2 = 100, rounded to
                        // OndalikFiyat + 1 digits.
                        kdvsiztutar = Math.Round(kdvsiztutar / (1 + (gelenkdv / 100)), stokParametre.OndalikFiyat + 1);
                        // Holds the net amount before discounts. Despite its name, it is the
                        // undiscounted base that IndirimTutari is measured from.
                        decimal indirimlitutar = kdvsiztutar;
                        if (kdvsiztutar > 0)
                        {
                            // Same chained rule as in the other branch: a net 100 with Iskonto1 10
                            // becomes 90, so IndirimTutari is 10 and IndirimliTutar is 90.
                            kdvsiztutar = Math.Round(kdvsiztutar * (1 - (Convert.ToDecimal(dt.Rows[i]["Iskonto1"]) / 100)), stokParametre.OndalikFiyat + 1);
                            kdvsiztutar = Math.Round(kdvsiztutar * (dt.Columns.Contains("Iskonto2") ? 1 - (Convert.ToDecimal(dt.Rows[i]["Iskonto2"]) / 100) : 1), stokParametre.OndalikFiyat + 1);
                            kdvsiztutar = Math.Round(kdvsiztutar * (dt.Columns.Contains("Iskonto3") ? 1 - (Convert.ToDecimal(dt.Rows[i]["Iskonto3"]) / 100) : 1), stokParametre.OndalikFiyat + 1);
                            kdvsiztutar = Math.Round(kdvsiztutar * (dt.Columns.Contains("Iskonto4") ? 1 - (Convert.ToDecimal(dt.Rows[i]["Iskonto4"]) / 100) : 1), stokParametre.OndalikFiyat + 1);
                            kdvsiztutar = Math.Round(kdvsiztutar * (dt.Columns.Contains("Iskonto5") ? 1 - (Convert.ToDecimal(dt.Rows[i]["Iskonto5"]) / 100) : 1), stokParametre.OndalikFiyat + 1);
                            kdvsiztutar = Math.Round(kdvsiztutar * (dt.Columns.Contains("Iskonto6") ? 1 - (Convert.ToDecimal(dt.Rows[i]["Iskonto6"]) / 100) : 1), stokParametre.OndalikFiyat + 1);
                        }
                        dt.Rows[i]["IndirimTutari"] = indirimlitutar - kdvsiztutar;
                        dt.Rows[i]["IndirimliTutar"] = kdvsiztutar;
                        if (dt.Columns.Contains("IskontoTutar1"))
                        {
                            if (Convert.ToDecimal(dt.Rows[i]["IskontoTutar1"]) == 0 && Convert.ToDecimal(dt.Rows[i]["IskontoTutar2"]) == 0 && Convert.ToDecimal(dt.Rows[i]["IskontoTutar3"]) == 0 && Convert.ToDecimal(dt.Rows[i]["IskontoTutar4"]) == 0 && Convert.ToDecimal(dt.Rows[i]["IskontoTutar5"]) == 0 && Convert.ToDecimal(dt.Rows[i]["IskontoTutar6"]) == 0 && Convert.ToDecimal(dt.Rows[i]["Iskonto1"]) == 0 && Convert.ToDecimal(dt.Rows[i]["Iskonto2"]) == 0 && Convert.ToDecimal(dt.Rows[i]["Iskonto3"]) == 0 && Convert.ToDecimal(dt.Rows[i]["Iskonto4"]) == 0 && Convert.ToDecimal(dt.Rows[i]["Iskonto5"]) == 0 && Convert.ToDecimal(dt.Rows[i]["Iskonto6"]) == 0)
                            {
                                dt.Rows[i]["IndirimTutari"] = indirimlitutar - kdvsiztutar;
                                dt.Rows[i]["IndirimliTutar"] = kdvsiztutar;
                            }
                        }
                    }
                    // The excise step mirrors the VAT-exclusive branch, except that OtvliTutar and
                    // OtvTutari here round to OndalikFiyat digits rather than OndalikFiyat + 1.
                    if (stokParametre.OtvKullan)
                    {
                        if (Convert.ToString(dt.Rows[i]["Fiyat"]).Length == 0) dt.Rows[i]["Fiyat"] = "0";
                        if (Convert.ToString(dt.Rows[i]["IndirimliTutar"]).Length == 0) dt.Rows[i]["IndirimliTutar"] = "0";
                        if (Convert.ToString(dt.Rows[i]["Otv"]).Length == 0) dt.Rows[i]["Otv"] = "0";
                        decimal Fiyat = Convert.ToDecimal(dt.Rows[i]["Fiyat"]);
                        decimal indirimlitutar = Convert.ToDecimal(dt.Rows[i]["IndirimliTutar"]);
                        decimal stokotv = Convert.ToDecimal(dt.Rows[i]["Otv"]);
                        dt.Rows[i]["OtvliBirimFiyat"] = Fiyat * (1 + (stokotv / 100));
                        dt.Rows[i]["OtvliTutar"] = Math.Round(indirimlitutar * (1 + (stokotv / 100)), stokParametre.OndalikFiyat);
                        dt.Rows[i]["OtvTutari"] = Math.Round(indirimlitutar * (1 + (stokotv / 100)), stokParametre.OndalikFiyat) - indirimlitutar;
                        decimal ind = Convert.ToDecimal(dt.Rows[i]["IndirimliTutar"]);
                        // As in the other branch, ind equals indirimlitutar, so IndirimliTutar
                        // becomes the excise-inclusive amount; 90 at 10% gives 99.
                        dt.Rows[i]["IndirimliTutar"] = Math.Round(indirimlitutar * (1 + (stokotv / 100)) + ind, stokParametre.OndalikFiyat + 1) - indirimlitutar;
                    }
                    else
                    {
                        dt.Rows[i]["OtvliBirimFiyat"] = 0;
                        dt.Rows[i]["OtvTutari"] = 0;
                        dt.Rows[i]["OtvliTutar"] = 0;
                    }
                    // Blank guards so the four conversions that follow receive numbers.
                    if (Convert.ToString(dt.Rows[i]["Fiyat"]).Length == 0) dt.Rows[i]["Fiyat"] = "0";
                    if (Convert.ToString(dt.Rows[i]["Tutar"]).Length == 0) dt.Rows[i]["Tutar"] = "0";
                    if (Convert.ToString(dt.Rows[i]["KdvliTutar"]).Length == 0) dt.Rows[i]["KdvliTutar"] = "0";
                    if (Convert.ToString(dt.Rows[i]["Kdv"]).Length == 0) dt.Rows[i]["Kdv"] = "0";
                    if (Convert.ToString(dt.Rows[i]["IndirimTutari"]).Length == 0) dt.Rows[i]["Kdv"] = "0";

                    decimal fiyat2 = Convert.ToDecimal(dt.Rows[i]["Fiyat"]);
                    decimal tutar = Convert.ToDecimal(dt.Rows[i]["Tutar"]);
                    decimal indirimlitutar2 = Convert.ToDecimal(dt.Rows[i]["IndirimliTutar"]);
                    decimal stokkdv2 = Convert.ToDecimal(dt.Rows[i]["Kdv"]);

                    // With VAT included, the entered price and the gross line amount already carry
                    // VAT and are copied unchanged. KdvliTutar is therefore the amount before
                    // discounts.
                    dt.Rows[i]["KdvliBirimFiyat"] = fiyat2;
                    dt.Rows[i]["KdvliTutar"] = tutar;
                    // VAT on the discounted net amount, without rounding: IndirimliTutar 90 at 20%
                    // gives 18.
                    dt.Rows[i]["KdvTutari"] = indirimlitutar2 * (1 + (stokkdv2 / 100)) - indirimlitutar2;
                    // Takes VAT out of the entered unit price, unrounded; 12 at 20% gives 10.
                    dt.Rows[i]["KdvsizBirimfiyat"] = Convert.ToDecimal(dt.Rows[i]["Fiyat"]) / (1 + (Convert.ToDecimal(dt.Rows[i]["Kdv"]) / 100));
                }

                // Shared tail for every row; rows that took neither branch must already hold
                // numeric IndirimTutari, KdvsizBirimfiyat and Kdv. With a positive discount, each
                // base unit's share of the discount comes off the VAT-free unit price: 10 with a
                // discount of 14.5 over TemelMiktar 10 gives 8.55. A TemelMiktar of 0 with a
                // positive discount throws DivideByZeroException.
                if (Convert.ToDecimal(dt.Rows[i]["IndirimTutari"]) > 0)
                {
                    dt.Rows[i]["KdvsizIndirimliBirimFiyat"] = Convert.ToDecimal(dt.Rows[i]["KdvsizBirimfiyat"]) - (Convert.ToDecimal(dt.Rows[i]["IndirimTutari"]) / Convert.ToDecimal(dt.Rows[i]["TemelMiktar"]));
                }
                else
                {
                    dt.Rows[i]["KdvsizIndirimliBirimFiyat"] = Convert.ToDecimal(dt.Rows[i]["KdvsizBirimfiyat"]);
                }

                // At 0% VAT the discounted amount is copied unchanged; otherwise VAT is added and
                // the result rounded, so 90 at 20% gives 108.
                if (Convert.ToDecimal(dt.Rows[i]["Kdv"]) == 0)
                {
                    dt.Rows[i]["KdvliIndirimliTutar"] = dt.Rows[i]["IndirimliTutar"];
                }
                else
                {
                    dt.Rows[i]["KdvliIndirimliTutar"] = Math.Round(Convert.ToDecimal(dt.Rows[i]["IndirimliTutar"]) * (1 + (Convert.ToDecimal(dt.Rows[i]["Kdv"]) / 100)), stokParametre.OndalikFiyat + 1);
                }
            }
            return dt;
        }
        /// <summary>
        /// Removes VAT from a VAT-inclusive amount and rounds the result: 120 at Kdv 20 with 2
        /// digits gives 100.00.
        /// </summary>
        private static decimal KdvsizTutar_Dahil(decimal fiyat, decimal kdv, int ondalik)
        {
            return Math.Round(fiyat / (1 + (kdv / 100)), ondalik);
        }
        /// <summary>
        /// Parses the footer strings and computes AraToplam + HesaplananKdv + OdenecekKdv −
        /// TevkifatTutari; for example, 100 + 18 + 0 − 3.6 = 114.4. Parsing uses the current
        /// culture, the same one Convert.ToString used to produce the strings, so the decimal
        /// separator survives the round trip.
        /// </summary>
        private static decimal GenelToplamHesapla(string txtAraToplam, string txtHesaplananKdv, string txtOdenecekKdv, string txtTevkifatTutari)
        {
            return Convert.ToDecimal(txtAraToplam) + (Convert.ToDecimal(txtHesaplananKdv) + Convert.ToDecimal(txtOdenecekKdv) - Convert.ToDecimal(txtTevkifatTutari));
        }

        /// <summary>
        /// Sums invoice lines into footer totals and returns them as strings. A row counts when it
        /// has a stock name or code, and its amount columns must already be filled by
        /// FaturaKalemDetayHesapla. Line amounts round to GenelToplamOndalik for the subtotal, and
        /// to OndalikFiyat for VAT, discount, withholding, currency and excise. The invoice total
        /// comes from the VAT-inclusive subtotal minus a rounding difference.
        /// </summary>
        public static BRIRODOR.Fatura.FaturaAltToplam AltToplamlariHesapla(DataTable dataTable, decimal ToplamIskonto, GenelParametre stokParametre)
        {
            FaturaAltToplam veriler = new FaturaAltToplam();
            try
            {
                decimal geneltoplam = 0;
                decimal toplam = 0, satiriskontosu = 0, HesaplananKdv = 0, Odenecekkdv = 0, DovizTutari = 0;
                decimal OTVTutari = 0;
                decimal TevkifatTutar = 0;
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // Rows with neither a stock name nor a code are ignored in every sum.
                    if (dataTable.Rows[i]["StokIsim"].ToString().Length > 0 || dataTable.Rows[i]["StokKod"].ToString().Length > 0)
                    {
                        decimal TevkifatPay = 0;
                        // Blank parts of the withholding fraction count as 0, which turns
                        // withholding off for the row.
                        if (dataTable.Rows[i]["TevkifatPay"].ToString().Length > 0) TevkifatPay = Convert.ToDecimal(dataTable.Rows[i]["TevkifatPay"].ToString());
                        decimal TevkifatPayda = 0;
                        if (dataTable.Rows[i]["TevkifatPayda"].ToString().Length > 0) TevkifatPayda = Convert.ToDecimal(dataTable.Rows[i]["TevkifatPayda"].ToString());
                        decimal KdvTutarim = 0;
                        if (dataTable.Rows[i]["KdvTutari"].ToString().Length > 0) KdvTutarim = Math.Round(Convert.ToDecimal(dataTable.Rows[i]["KdvTutari"].ToString()), stokParametre.OndalikFiyat);
                        // Withholding is the given fraction of the row's rounded VAT: 18 with 2/10
                        // gives 3.6.
                        if (TevkifatPay > 0 && TevkifatPayda > 0)
                        {
                            TevkifatTutar += Math.Round((KdvTutarim * TevkifatPay) / TevkifatPayda, stokParametre.OndalikFiyat);
                        }
                        if (Convert.ToString(dataTable.Rows[i]["Tutar"]).Length > 0)
                        {
                            // toplam collects gross amounts and geneltoplam collects VAT-inclusive
                            // ones. Both are added only when Tutar is not blank.
                            toplam += Math.Round(Convert.ToDecimal(dataTable.Rows[i]["Tutar"]), stokParametre.GenelToplamOndalik);
                            geneltoplam += Math.Round(Convert.ToDecimal(dataTable.Rows[i]["KdvliTutar"]), stokParametre.GenelToplamOndalik);
                        }
                        // Line discounts are rounded per row to OndalikFiyat before they are
                        // summed.
                        if (dataTable.Rows[i]["IndirimTutari"].ToString().Length > 0) satiriskontosu += Math.Round(Convert.ToDecimal(dataTable.Rows[i]["IndirimTutari"].ToString()), stokParametre.OndalikFiyat);//İskonto Tutarı 
                        // Both branches add the same row VAT. The VAT-inclusive case also takes
                        // the VAT part back out of toplam, so the subtotal stays net.
                        if (dataTable.Rows[i]["KdvDahil"].ToString() == "Dahil")
                        {
                            HesaplananKdv += KdvTutarim; //Hesaplanan Kdv Tutarı

                            // Example: Tutar 120 at Kdv 20 reduces toplam by 120 − 100 = 20. The
                            // whole running toplam is re-rounded to OndalikFiyat digits here, not
                            // just this row's share.
                            toplam = Math.Round(toplam - (Convert.ToDecimal(dataTable.Rows[i]["Tutar"].ToString()) - KdvsizTutar_Dahil(Convert.ToDecimal(dataTable.Rows[i]["Tutar"].ToString()), Convert.ToDecimal(dataTable.Rows[i]["Kdv"].ToString()), stokParametre.OndalikFiyat)), stokParametre.OndalikFiyat);
                        }
                        else
                        {
                            HesaplananKdv += KdvTutarim;
                        }
                        // The currency total divides the discounted VAT-inclusive amount by the
                        // row's rate; 1080 at rate 30 adds 36. The row is skipped unless both
                        // values are positive.
                        if (dataTable.Rows[i]["Kur"].ToString().Trim().Length > 0)
                        {
                            if (Convert.ToDecimal(dataTable.Rows[i]["KdvliIndirimliTutar"].ToString()) > 0 && Convert.ToDecimal(dataTable.Rows[i]["Kur"].ToString()) > 0)
                                DovizTutari += Math.Round((Convert.ToDecimal(dataTable.Rows[i]["KdvliIndirimliTutar"].ToString()) / Convert.ToDecimal(dataTable.Rows[i]["Kur"].ToString())), stokParametre.OndalikFiyat);
                        }
                        // Excise is rounded by formatting with N and OndalikFiyat digits and
                        // parsing back under the current culture, so 12.3456 with 2 digits adds
                        // 12.35.
                        if (Convert.ToDecimal(dataTable.Rows[i]["Otv"]) > 0)
                        {
                            OTVTutari += Convert.ToDecimal(string.Format("{0:N" + stokParametre.OndalikFiyat + "}", Convert.ToDecimal(dataTable.Rows[i]["OtvTutari"])));
                        }
                    }
                }
                // The result object holds text fields, so each decimal total is turned into text
                // with Convert.ToString under the current culture.
                string txtToplam = "0", txtSatirIskontosu = "0", txtOtvTutari = "0", txtAltIskonto = "0", txtAraToplam = "0", txtToplamIskonto = "0",
                    txtHesaplananKdv = "0", txtOdenecekKdv = "0", txtTevkifatTutari = "0", txtFaturaToplami = "0", txtTLGenelToplam = "0", txtDovizGenelToplam = "0", txtDovizTuruToplam = "0";
                txtToplam = Convert.ToString(toplam);
                txtSatirIskontosu = Convert.ToString(satiriskontosu);
                txtOtvTutari = Convert.ToString(OTVTutari);
                txtAltIskonto = Convert.ToString(ToplamIskonto);
                // AraToplam is the net subtotal after line discounts: 1000 − 50 gives 950.
                txtAraToplam = Convert.ToString(Convert.ToDecimal(txtToplam) - Convert.ToDecimal(txtSatirIskontosu));

                // The invoice-level discount passed in is added to the line discounts to give the
                // combined discount.
                txtToplamIskonto = Convert.ToString(Convert.ToDecimal(txtSatirIskontosu) + Convert.ToDecimal(txtAltIskonto));

                txtHesaplananKdv = Convert.ToString(HesaplananKdv);
                // Odenecekkdv never changes after its declaration, so this field is always "0".
                txtOdenecekKdv = Odenecekkdv.ToString();
                txtTevkifatTutari = Convert.ToString(TevkifatTutar);
                // The VAT-inclusive subtotal is used both for the rounding difference and, in this
                // method, for the invoice total.
                decimal kdvliAraToplam = Convert.ToDecimal(txtAraToplam) + Convert.ToDecimal(txtHesaplananKdv);
                decimal Yuvarla = 0;
                // The rounding difference is measured only when there is no discount at all; with
                // any discount, Yuvarla stays 0.
                if (Convert.ToDecimal(txtToplamIskonto) == 0)
                {
                    // Example: a net subtotal of 100 plus 18 VAT gives 118. If the rounded
                    // VAT-inclusive line amounts sum to 117.99, Yuvarla is 0.01.
                    Yuvarla = kdvliAraToplam - geneltoplam;
                }
                // The reported rounding figure also includes a positive invoice-level discount:
                // Yuvarla 0 with a discount of 5 reports 5.
                veriler.Yuvarlama = Convert.ToString(Yuvarla + (Convert.ToDecimal(txtAltIskonto) > 0 ? Convert.ToDecimal(txtAltIskonto) : 0));
                // Invoice total = VAT-inclusive subtotal − Yuvarla − positive invoice discount. In
                // the 118/117.99 example this gives 117.99, matching the line sums. Withholding is
                // reported separately and is not subtracted here.
                txtFaturaToplami = Convert.ToString(kdvliAraToplam + ((-1) * Yuvarla) + (Convert.ToDecimal(txtAltIskonto) > 0 ? ((-1) * Convert.ToDecimal(txtAltIskonto)) : 0));
                txtTLGenelToplam = txtFaturaToplami;
                txtDovizGenelToplam = Convert.ToString(DovizTutari);
                veriler.txtAltIskonto = txtAltIskonto;
                veriler.txtAraToplam = txtAraToplam;
                veriler.txtDovizGenelToplam = txtDovizGenelToplam;
                veriler.txtDovizTuruToplam = txtDovizTuruToplam;
                veriler.txtFaturaToplami = txtFaturaToplami;
                veriler.txtHesaplananKdv = txtHesaplananKdv;
                // The invoice discount is returned as the first discount field as well as in
                // txtAltIskonto.
                veriler.txtIskontoTutar1 = ToplamIskonto.ToString();
                veriler.txtOdenecekKdv = txtOdenecekKdv;
                veriler.txtSatirIskontosu = txtSatirIskontosu;
                veriler.txtTevkifatTutari = txtTevkifatTutari;
                veriler.txtTLGenelToplam = txtTLGenelToplam;
                veriler.txtToplam = txtToplam;
                veriler.txtToplamIskonto = txtToplamIskonto;
                veriler.txtOtvTutari = txtOtvTutari;
            }
            catch (Exception)
            {
                throw;
            }
            return veriler;
        }

        /// <summary>
        /// Computes the same totals as AltToplamlariHesapla, with three differences. Rows whose
        /// Iptal flag is true are skipped, the rounding difference is also measured when discounts
        /// exist, and the invoice total comes from GenelToplamHesapla, which subtracts withholding
        /// and ignores the rounding difference. Every counted row needs a convertible Iptal value;
        /// DBNull there throws InvalidCastException.
        /// </summary>
        public static BRIRODOR.Fatura.FaturaAltToplam AltToplamlariHesaplaHizli(DataTable dataTable, decimal ToplamIskonto, GenelParametre stokParametre)
        {
            FaturaAltToplam veriler = new FaturaAltToplam();
            try
            {
                decimal geneltoplam = 0;
                decimal toplam = 0, satiriskontosu = 0, HesaplananKdv = 0, Odenecekkdv = 0, DovizTutari = 0;
                decimal OTVTutari = 0;
                decimal TevkifatTutar = 0;
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    if (dataTable.Rows[i]["StokIsim"].ToString().Length > 0 || dataTable.Rows[i]["StokKod"].ToString().Length > 0)
                    {
                        // Cancelled lines drop out of every sum below, including the second pass
                        // used for rounding.
                        if (!Convert.ToBoolean(dataTable.Rows[i]["Iptal"]))
                        {
                            decimal TevkifatPay = 0;
                            if (dataTable.Rows[i]["TevkifatPay"].ToString().Length > 0) TevkifatPay = Convert.ToDecimal(dataTable.Rows[i]["TevkifatPay"].ToString());
                            decimal TevkifatPayda = 0;
                            if (dataTable.Rows[i]["TevkifatPayda"].ToString().Length > 0) TevkifatPayda = Convert.ToDecimal(dataTable.Rows[i]["TevkifatPayda"].ToString());
                            decimal KdvTutarim = 0;
                            if (dataTable.Rows[i]["KdvTutari"].ToString().Length > 0) KdvTutarim = Math.Round(Convert.ToDecimal(dataTable.Rows[i]["KdvTutari"].ToString()), stokParametre.OndalikFiyat);
                            if (TevkifatPay > 0 && TevkifatPayda > 0)
                            {
                                TevkifatTutar += Math.Round((KdvTutarim * TevkifatPay) / TevkifatPayda, stokParametre.OndalikFiyat);
                            }
                            if (Convert.ToString(dataTable.Rows[i]["Tutar"]).Length > 0)
                            {
                                toplam += Math.Round(Convert.ToDecimal(dataTable.Rows[i]["Tutar"]), stokParametre.GenelToplamOndalik);
                                geneltoplam += Math.Round(Convert.ToDecimal(dataTable.Rows[i]["KdvliTutar"]), stokParametre.GenelToplamOndalik);
                            }
                            if (dataTable.Rows[i]["IndirimTutari"].ToString().Length > 0) satiriskontosu += Math.Round(Convert.ToDecimal(dataTable.Rows[i]["IndirimTutari"].ToString()), stokParametre.OndalikFiyat);//İskonto Tutarı 
                            // From here on, each row is summed exactly as in AltToplamlariHesapla.
                            if (dataTable.Rows[i]["KdvDahil"].ToString() == "Dahil")
                            {
                                HesaplananKdv += KdvTutarim; //Hesaplanan Kdv Tutarı

                                toplam = Math.Round(toplam - (Convert.ToDecimal(dataTable.Rows[i]["Tutar"].ToString()) - KdvsizTutar_Dahil(Convert.ToDecimal(dataTable.Rows[i]["Tutar"].ToString()), Convert.ToDecimal(dataTable.Rows[i]["Kdv"].ToString()), stokParametre.OndalikFiyat)), stokParametre.OndalikFiyat);
                            }
                            else
                            {
                                HesaplananKdv += KdvTutarim;
                            }
                            if (dataTable.Rows[i]["Kur"].ToString().Trim().Length > 0)
                            {
                                if (Convert.ToDecimal(dataTable.Rows[i]["KdvliIndirimliTutar"].ToString()) > 0 && Convert.ToDecimal(dataTable.Rows[i]["Kur"].ToString()) > 0)
                                    DovizTutari += Math.Round((Convert.ToDecimal(dataTable.Rows[i]["KdvliIndirimliTutar"].ToString()) / Convert.ToDecimal(dataTable.Rows[i]["Kur"].ToString())), stokParametre.OndalikFiyat);
                            }
                            if (Convert.ToDecimal(dataTable.Rows[i]["Otv"]) > 0)
                            {
                                OTVTutari += Convert.ToDecimal(string.Format("{0:N" + stokParametre.OndalikFiyat + "}", Convert.ToDecimal(dataTable.Rows[i]["OtvTutari"])));
                            }
                        }
                    }
                }
                string txtToplam = "0", txtSatirIskontosu = "0", txtOtvTutari = "0", txtAltIskonto = "0", txtAraToplam = "0", txtToplamIskonto = "0",
                    txtHesaplananKdv = "0", txtOdenecekKdv = "0", txtTevkifatTutari = "0", txtFaturaToplami = "0", txtTLGenelToplam = "0", txtDovizGenelToplam = "0", txtDovizTuruToplam = "0";
                txtToplam = Convert.ToString(toplam);
                txtSatirIskontosu = Convert.ToString(satiriskontosu);
                txtOtvTutari = Convert.ToString(OTVTutari);
                txtAltIskonto = Convert.ToString(ToplamIskonto);
                txtAraToplam = Convert.ToString(Convert.ToDecimal(txtToplam) - Convert.ToDecimal(txtSatirIskontosu));

                txtToplamIskonto = Convert.ToString(Convert.ToDecimal(txtSatirIskontosu) + Convert.ToDecimal(txtAltIskonto));

                txtHesaplananKdv = Convert.ToString(HesaplananKdv);
                txtOdenecekKdv = Odenecekkdv.ToString();
                txtTevkifatTutari = Convert.ToString(TevkifatTutar);
                decimal kdvliAraToplam = Convert.ToDecimal(txtAraToplam) + Convert.ToDecimal(txtHesaplananKdv);
                decimal Yuvarla = 0;
                decimal kdvliIndirimliToplam = 0;
                // Without discounts, the rounding difference is measured against the VAT-inclusive
                // line totals; with discounts, it is measured against the discounted VAT-inclusive
                // amounts.
                if (Convert.ToDecimal(txtToplamIskonto) == 0)
                {
                    Yuvarla = kdvliAraToplam - geneltoplam;
                }
                else
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        if (dataTable.Rows[i]["StokIsim"].ToString().Length > 0 || dataTable.Rows[i]["StokKod"].ToString().Length > 0)
                        {
                            if (!Convert.ToBoolean(dataTable.Rows[i]["Iptal"]))
                            {
                                // Yuvarla is reassigned on every counted row, so only its value
                                // after the last one remains: a subtotal of 118 with
                                // KdvliIndirimliTutar values 59 and 58.99 ends at 0.01.
                                kdvliIndirimliToplam = kdvliIndirimliToplam + Convert.ToDecimal(dataTable.Rows[i]["KdvliIndirimliTutar"]);
                                Yuvarla = kdvliAraToplam - kdvliIndirimliToplam;
                            }
                        }
                    }
                }
                // Yuvarlama is reported the same way as in the other variant, including a positive
                // invoice discount.
                veriler.Yuvarlama = Convert.ToString(Yuvarla + (Convert.ToDecimal(txtAltIskonto) > 0 ? Convert.ToDecimal(txtAltIskonto) : 0));
                // Unlike the other variant, the total here is AraToplam + KDV + payable KDV −
                // withholding (100 + 18 + 0 − 3.6 = 114.4). Yuvarlama is only reported, not
                // applied.
                txtFaturaToplami = Convert.ToString(GenelToplamHesapla(txtAraToplam, txtHesaplananKdv, txtOdenecekKdv, txtTevkifatTutari));
                txtTLGenelToplam = txtFaturaToplami;
                txtDovizGenelToplam = Convert.ToString(DovizTutari);
                veriler.txtAltIskonto = txtAltIskonto;
                veriler.txtAraToplam = txtAraToplam;
                veriler.txtDovizGenelToplam = txtDovizGenelToplam;
                veriler.txtDovizTuruToplam = txtDovizTuruToplam;
                veriler.txtFaturaToplami = txtFaturaToplami;
                veriler.txtHesaplananKdv = txtHesaplananKdv;
                veriler.txtIskontoTutar1 = ToplamIskonto.ToString();
                veriler.txtOdenecekKdv = txtOdenecekKdv;
                veriler.txtSatirIskontosu = txtSatirIskontosu;
                veriler.txtTevkifatTutari = txtTevkifatTutari;
                veriler.txtTLGenelToplam = txtTLGenelToplam;
                veriler.txtToplam = txtToplam;
                veriler.txtToplamIskonto = txtToplamIskonto;
                veriler.txtOtvTutari = txtOtvTutari;
            }
            catch (Exception)
            {
                throw;
            }
            return veriler;
        }
        /// <summary>
        /// Saves one invoice inside a single transaction on Baglanti: a new number, the header with
        /// totals, one stock movement per non-empty line, links to referenced documents, an
        /// optional account movement and the VAT breakdown. The connection must be open and Sorgu
        /// bound to it. Any exception rolls everything back and the method returns false without
        /// rethrowing; true means the commit succeeded. bilgi must carry every column read here.
        /// </summary>
        public static bool FaturaKaydet(SqlCommand Sorgu, SirketBilgileri Sirket, SqlConnection Baglanti, GenelParametre stokParametre, DataTable kalemler, DataRow bilgi, FatIslem islem, string Aciklama1, string Aciklama2, string Aciklama3, string Aciklama4, string Aciklama5, string Aciklama6, bool CariHareketineIsle = false, bool StokHareketineIsle = false)
        {
            // The Islensin flags in bilgi are stored negated, so the header receives the opposite
            // of the row value. Setting a flag to false when its argument is true sends true to
            // the procedures, and for the account flag it lets the account movement block below
            // run. These writes change the caller's row and remain even if the save rolls back.
            if (CariHareketineIsle) bilgi["CariHareketineIslensin"] = false;
            if (StokHareketineIsle) bilgi["StokHareketineIslensin"] = false;
            bool sonuc = false;
            using (var trans = Baglanti.BeginTransaction())
            {
                // Every command in this method must carry the transaction, because SqlClient
                // rejects commands on a connection with a pending local transaction when
                // Transaction is not set.
                Sorgu.Transaction = trans;
                try
                {
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.StoredProcedure;
                    // The invoice number is taken first and inside the transaction, so whatever
                    // the procedure writes rolls back with the rest. "SF" is sent for sales and
                    // "AF" for any other operation.
                    Sorgu.CommandText = "p_fat_FaturaNoOlustur";
                    Sorgu.Parameters.AddWithValue("@ID", "-1");
                    Sorgu.Parameters.AddWithValue("@TIP", islem == FatIslem.Satis ? "SF" : "AF");
                    // The first column of the result becomes the number; a null result gives an
                    // empty string.
                    string SeriNo = Convert.ToString(Sorgu.ExecuteScalar());
                    Sorgu.Parameters.Clear();

                    Sorgu.CommandType = CommandType.StoredProcedure;
                    // Reads the account's header details. When no row comes back, CID stays -1,
                    // every text stays empty, and the save continues with those values.
                    Sorgu.CommandText = "p_CariGenelBilgileriGetir";
                    Sorgu.Parameters.AddWithValue("@ID", Convert.ToInt32(bilgi["CariID"]));

                    int CID = -1;
                    string CKod = "", CIsim = "", Adres = "", Tel = "", Tel2 = "", VergiDairesi = "", VergiNumarasi = "",
                        dovizid = "", Il = "", Ilce = "", Ulke = "", UlkeKodu = "", GibFaturaTipi = "", GibBelgeTuru = "", GibMailKutusu = "";
                    int VadeGunu = 0;
                    using (var rd = Sorgu.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            CID = Convert.ToInt32(rd["CariID"]);
                            CKod = Convert.ToString(rd["CariKod"]);
                            CIsim = Convert.ToString(rd["CariIsim"]);
                            Adres = Convert.ToString(rd["Adres"]);
                            Tel = Convert.ToString(rd["Telefon1"]);
                            Tel2 = Convert.ToString(rd["CepTelefonu"]);
                            VergiDairesi = Convert.ToString(rd["VergiDairesi"]);
                            // An empty tax number falls back to the identity number column.
                            VergiNumarasi = Convert.ToString(rd["VergiNumarasi"]).Length > 0 ? rd["VergiNumarasi"].ToString() : rd["TCKimlikNo"].ToString();
                            dovizid = Convert.ToString(rd["DovizKod"]);
                            VadeGunu = Convert.ToInt32(rd["VadeGunu"]);
                            Il = Convert.ToString(rd["Il"]);
                            Ilce = Convert.ToString(rd["Ilce"]);
                            Ulke = Convert.ToString(rd["Ulke"]);
                            UlkeKodu = Convert.ToString(rd["UlkeKodu"]);
                            // E-invoice fields are read only when the company uses e-invoicing,
                            // matching the extra header parameters added later under the same
                            // flag.
                            if (Sirket.Parametreler.EFaturaKullan)
                            {
                                GibFaturaTipi = Convert.ToString(rd["FaturaTipi"]).ToUpper();
                                GibBelgeTuru = Convert.ToString(rd["VarsayilanFaturaTuru"]);
                                GibMailKutusu = Convert.ToString(rd["MailKutusu"]);
                            }
                        }
                    }

                    // The invoice-level discount comes from bilgi, and extra deductions are fixed
                    // at 0 for the header totals.
                    var indirim = new FaturaGenelToplamHesaplamaParametreleri()
                    {
                        AltIskonto = Convert.ToDecimal(bilgi["AltIskontoToplam"]),
                        EkKesintiler = 0
                    };
                    // Header totals are recomputed from the lines by the calculation engine and
                    // are not read from the table's totals. Every line is added, blank ones
                    // included, so each needs numeric price, quantity, VAT and all twelve discount
                    // columns.
                    var calisankalemListesi = new BindingList<HesaplamaSatiriViewModel>();
                    try
                    {
                        var duzenleme = new GenelIndirimManager(calisankalemListesi);
                        foreach (DataRow row in kalemler.Rows)
                        {
                            calisankalemListesi.Add(new HesaplamaSatiriViewModel()
                            {
                                StokID = 1,
                                StokKod = Convert.ToString(row["StokKod"]),
                                StokIsim = Convert.ToString(row["StokIsim"]),
                                Fiyat = Convert.ToDecimal(row["Fiyat"]),
                                Miktar = Convert.ToDecimal(row["Miktar"]),
                                Kdv = Convert.ToDecimal(row["Kdv"]),
                                KdvDahil = row["KdvDahil"].ToString() == "Dahil",
                                Birim = row["Birim"].ToString(),
                                Iskonto1 = Convert.ToDecimal(row["Iskonto1"]),
                                Iskonto2 = Convert.ToDecimal(row["Iskonto2"]),
                                Iskonto3 = Convert.ToDecimal(row["Iskonto3"]),
                                Iskonto4 = Convert.ToDecimal(row["Iskonto4"]),
                                Iskonto5 = Convert.ToDecimal(row["Iskonto5"]),
                                Iskonto6 = Convert.ToDecimal(row["Iskonto6"]),
                                IskontoTutar1 = Convert.ToDecimal(row["IskontoTutar1"]),
                                IskontoTutar2 = Convert.ToDecimal(row["IskontoTutar2"]),
                                IskontoTutar3 = Convert.ToDecimal(row["IskontoTutar3"]),
                                IskontoTutar4 = Convert.ToDecimal(row["IskontoTutar4"]),
                                IskontoTutar5 = Convert.ToDecimal(row["IskontoTutar5"]),
                                IskontoTutar6 = Convert.ToDecimal(row["IskontoTutar6"])
                            });
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    var genel = new GenelToplamlarHesaplamaManager(calisankalemListesi);
                    // This result supplies the header totals, VAT, withholding, excise, currency
                    // total and rounding difference saved below.
                    FaturaGenelToplam toplam = genel.GenelToplamHesapla(indirim);
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.StoredProcedure;
                    Sorgu.CommandText = "p_fat_FaturaKaydet";
                    Sorgu.Parameters.AddWithValue("@FaturaID", -1);
                    Sorgu.Parameters.AddWithValue("@SubeID", Sirket.SubeID);
                    Sorgu.Parameters.AddWithValue("@FaturaTuru", islem == FatIslem.Satis ? "SF" : "AF");
                    Sorgu.Parameters.AddWithValue("@FaturaTipi", "F");
                    Sorgu.Parameters.AddWithValue("@FaturaNo", SeriNo);
                    // A date-only value made by formatting today as yyyy-MM-dd and parsing it
                    // back; the time goes separately as short time text.
                    Sorgu.Parameters.AddWithValue("@FaturaTarihi", Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")));
                    Sorgu.Parameters.AddWithValue("@FaturaSaati", DateTime.Now.ToShortTimeString());
                    Sorgu.Parameters.AddWithValue("@VadeGunu", VadeGunu);
                    // The due date is today plus the account's due days, for example 30 days after
                    // the invoice date.
                    Sorgu.Parameters.AddWithValue("@VadeTarihi", Convert.ToDateTime(DateTime.Now.AddDays(VadeGunu).ToString("yyyy-MM-dd")));
                    Sorgu.Parameters.AddWithValue("@AK", "A");
                    Sorgu.Parameters.AddWithValue("@GrupKodu1ID", 0);
                    Sorgu.Parameters.AddWithValue("@GrupKodu2ID", 0);
                    Sorgu.Parameters.AddWithValue("@Muhasebelestirilmis", true);
                    Sorgu.Parameters.AddWithValue("@FaturasiKesilmis", false);
                    Sorgu.Parameters.AddWithValue("@FaturasiIptal", false);
                    // Negated flags, as described for the assignments at the top of the method.
                    Sorgu.Parameters.AddWithValue("@CariHareketineIslensin", !Convert.ToBoolean(bilgi["CariHareketineIslensin"]));
                    Sorgu.Parameters.AddWithValue("@StokHareketineIslensin", !Convert.ToBoolean(bilgi["StokHareketineIslensin"]));
                    Sorgu.Parameters.AddWithValue("@IskontoTutari", Convert.ToDecimal(bilgi["AltIskontoToplam"]));
                    Sorgu.Parameters.AddWithValue("@IskontoOrani", 0);
                    Sorgu.Parameters.AddWithValue("@Toplam", toplam.Toplam);
                    Sorgu.Parameters.AddWithValue("@AraToplam", toplam.AraToplam);
                    Sorgu.Parameters.AddWithValue("@SatirIskontosu", toplam.SatirIskontosu);
                    Sorgu.Parameters.AddWithValue("@HesaplananKdv", toplam.HesaplananKdv);
                    Sorgu.Parameters.AddWithValue("@AltIskonto", Convert.ToDecimal(bilgi["AltIskontoToplam"]));
                    Sorgu.Parameters.AddWithValue("@TevkifatTutari", toplam.TevkifatTutari);
                    Sorgu.Parameters.AddWithValue("@ToplamIskonto", toplam.ToplamIskonto);
                    Sorgu.Parameters.AddWithValue("@OdenecekKdv", toplam.OdenecekKdv);
                    Sorgu.Parameters.AddWithValue("@GenelToplam", toplam.GenelToplam);
                    Sorgu.Parameters.AddWithValue("@PlasiyerID", -1);
                    Sorgu.Parameters.AddWithValue("@CariID", Convert.ToInt32(bilgi["CariID"]));
                    Sorgu.Parameters.AddWithValue("@CariIsim", CIsim);
                    Sorgu.Parameters.AddWithValue("@CariAdres", Adres);
                    Sorgu.Parameters.AddWithValue("@CariVergiDairesi", VergiDairesi);
                    Sorgu.Parameters.AddWithValue("@CariVergiNumarasi", VergiNumarasi);
                    Sorgu.Parameters.AddWithValue("@CariTelefon", Tel);
                    Sorgu.Parameters.AddWithValue("@CariCepTelefonu", Tel2);
                    Sorgu.Parameters.AddWithValue("@CariIlce", Ilce);
                    Sorgu.Parameters.AddWithValue("@CariIl", Il);
                    Sorgu.Parameters.AddWithValue("@CariUlke", Ulke);
                    Sorgu.Parameters.AddWithValue("@UlkeKod", UlkeKodu);

                    Sorgu.Parameters.AddWithValue("@TeslimCariID", bilgi["TeslimCariID"]);
                    Sorgu.Parameters.AddWithValue("@TeslimCariIsim", bilgi["TeslimCariIsim"]?.ToString());
                    Sorgu.Parameters.AddWithValue("@TeslimCariAdres", bilgi["TeslimCariAdres"]);
                    Sorgu.Parameters.AddWithValue("@TeslimCariIlce", bilgi["TeslimCariIlce"]);
                    Sorgu.Parameters.AddWithValue("@TeslimCariIl", bilgi["TeslimCariIl"]);
                    Sorgu.Parameters.AddWithValue("@TeslimCariUlke", bilgi["TeslimCariUlke"]);
                    Sorgu.Parameters.AddWithValue("@TeslimCariTelefon", bilgi["TeslimCariTelefon"]);
                    Sorgu.Parameters.AddWithValue("@TeslimCariCepTelefonu", bilgi["TeslimCariCepTelefonu"]);
                    Sorgu.Parameters.AddWithValue("@Aciklama1", Aciklama1);
                    Sorgu.Parameters.AddWithValue("@Aciklama2", Aciklama2);
                    Sorgu.Parameters.AddWithValue("@Aciklama3", Aciklama3);
                    Sorgu.Parameters.AddWithValue("@Aciklama4", Aciklama4);
                    Sorgu.Parameters.AddWithValue("@Aciklama5", Aciklama5);
                    Sorgu.Parameters.AddWithValue("@Aciklama6", Aciklama6);
                    Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", Sirket.KullaniciAdi);
                    Sorgu.Parameters.AddWithValue("@GelenIrsaliye", true);
                    Sorgu.Parameters.AddWithValue("@Gecici", false);
                    Sorgu.Parameters.AddWithValue("@GeciciID", "-1");
                    // The line and closing tables are sent as null; the lines are saved one by one
                    // after the header exists.
                    Sorgu.Parameters.AddWithValue("@dtKalemler", null);
                    Sorgu.Parameters.AddWithValue("@dtFaturaKapali", null);
                    Sorgu.Parameters.AddWithValue("@EkKesintiler", 0);
                    Sorgu.Parameters.AddWithValue("@OtvTutari", toplam.OtvTutari);
                    Sorgu.Parameters.AddWithValue("@CariDovizHareketineIsle", Convert.ToBoolean(bilgi["CariDovizHareketineIsle"]));
                    Sorgu.Parameters.AddWithValue("@Dovizli", Convert.ToBoolean(bilgi["Dovizli"]));
                    Sorgu.Parameters.AddWithValue("@DovizVarsayilanID", Convert.ToString(bilgi["DovizKod"]));
                    Sorgu.Parameters.AddWithValue("@DovizVarsayilanKur", Convert.ToDecimal(bilgi["DovizVarsayilanKur"]));
                    Sorgu.Parameters.AddWithValue("@Yuvarlama", toplam.YuvarlamaFarki);

                    // These parameters are added only for e-invoicing companies; otherwise the
                    // procedure is called without them.
                    if (Sirket.Parametreler.EFaturaKullan)
                    {
                        Sorgu.Parameters.AddWithValue("@GibBelgeTipi", GibFaturaTipi);
                        Sorgu.Parameters.AddWithValue("@GibBelgeTuru", GibBelgeTuru);
                        Sorgu.Parameters.AddWithValue("@GibBelge", "SATIS");
                        Sorgu.Parameters.AddWithValue("@GibPostaKutusu", GibMailKutusu);
                        Sorgu.Parameters.AddWithValue("@EBelge", Convert.ToBoolean(bilgi["EBelge"]));
                    }
                    // The scalar result is the new invoice's ID, which becomes UstID for the lines
                    // and the VAT rows.
                    int ID = Convert.ToInt32(Sorgu.ExecuteScalar());
                    decimal dovizhareketi = 0, CanliKur = 0;
                    foreach (DataRow dt in kalemler.Rows)
                    {
                        // Lines with neither a stock name nor a code get no stock movement,
                        // matching the totals methods.
                        if (Convert.ToString(dt["StokIsim"]).Length > 0 || Convert.ToString(dt["StokKod"]).Length > 0)
                        {
                            // When stock posting is requested, the linked document's flag is
                            // corrected first, using the line's BaglantiID.
                            if (StokHareketineIsle)
                            {
                                Sorgu.Parameters.Clear();
                                Sorgu.CommandType = CommandType.StoredProcedure;
                                Sorgu.CommandText = "p_fat_SecIslensinStokDuzelt";
                                Sorgu.Parameters.AddWithValue("@KISIT", Convert.ToString(dt["BaglantiID"]));
                                Sorgu.Parameters.AddWithValue("@Tip", "F");
                                Sorgu.ExecuteNonQuery();
                            }
                            Sorgu.Parameters.Clear();
                            Sorgu.CommandType = CommandType.StoredProcedure;
                            Sorgu.CommandText = "p_fat_StokHareketiKaydet";
                            Sorgu.Parameters.AddWithValue("@UstID", ID);
                            Sorgu.Parameters.AddWithValue("@StokHareketleriID", -1);
                            Sorgu.Parameters.AddWithValue("@SubeID", Sirket.SubeID);
                            Sorgu.Parameters.AddWithValue("@StokID", Convert.ToString(dt["StokKod"]));
                            Sorgu.Parameters.AddWithValue("@StokIsim", Convert.ToString(dt["StokIsim"]));
                            Sorgu.Parameters.AddWithValue("@IslemTarihi", Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")));
                            Sorgu.Parameters.AddWithValue("@BelgeNo", SeriNo);
                            Sorgu.Parameters.AddWithValue("@BelgeTipi", "Fatura");
                            // A blank depot is sent as null rather than an empty string.
                            Sorgu.Parameters.AddWithValue("@DepoID", Convert.ToString(dt["DepoID"]) == "" ? null : Convert.ToString(dt["DepoID"]));
                            Sorgu.Parameters.AddWithValue("@Plasiyer", DBNull.Value);
                            // Sales move stock out ("C"); every other operation moves it in ("G").
                            Sorgu.Parameters.AddWithValue("@GC", islem == FatIslem.Satis ? "C" : "G");
                            Sorgu.Parameters.AddWithValue("@Miktar", Convert.ToDecimal(dt["Miktar"]));
                            Sorgu.Parameters.AddWithValue("@Birim", Convert.ToString(dt["Birim"]));
                            Sorgu.Parameters.AddWithValue("@TemelMiktar", Convert.ToDecimal(dt["TemelMiktar"]));
                            Sorgu.Parameters.AddWithValue("@TemelBirim", Convert.ToString(dt["TemelBirim"]));
                            Sorgu.Parameters.AddWithValue("@Fiyat", Convert.ToDecimal(dt["Fiyat"]));
                            Sorgu.Parameters.AddWithValue("@Tutar", Convert.ToDecimal(dt["Tutar"]));

                            // A blank currency price, currency amount or rate is sent as 0 instead
                            // of failing conversion.
                            if (Convert.ToString(dt["DovizFiyat"]).Trim().Length == 0)
                                Sorgu.Parameters.AddWithValue("@DovizFiyat", 0);
                            else
                                Sorgu.Parameters.AddWithValue("@DovizFiyat", Convert.ToDecimal(dt["DovizFiyat"]));
                            Sorgu.Parameters.AddWithValue("@DovizID", Convert.ToString(dt["DovizKod"]));
                            if (Convert.ToString(dt["DovizTutar"]).Trim().Length == 0)
                                Sorgu.Parameters.AddWithValue("@DovizTutar", 0);
                            else
                                Sorgu.Parameters.AddWithValue("@DovizTutar", Convert.ToDecimal(dt["DovizTutar"]));

                            Sorgu.Parameters.AddWithValue("@Aciklama", "");
                            Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", Sirket.KullaniciAdi);
                            if (Convert.ToString(dt["Kur"]).Trim().Length == 0)
                                Sorgu.Parameters.AddWithValue("@Kur", 0);
                            else
                                Sorgu.Parameters.AddWithValue("@Kur", Convert.ToDecimal(dt["Kur"]));
                            Sorgu.Parameters.AddWithValue("@Kdv", Convert.ToDecimal(dt["Kdv"]));
                            Sorgu.Parameters.AddWithValue("@KdvDahil", Convert.ToString(dt["KdvDahil"]));
                            Sorgu.Parameters.AddWithValue("@Iskonto1", Convert.ToDecimal(dt["Iskonto1"]));
                            Sorgu.Parameters.AddWithValue("@Iskonto2", Convert.ToDecimal(dt["Iskonto2"]));
                            Sorgu.Parameters.AddWithValue("@Iskonto3", Convert.ToDecimal(dt["Iskonto3"]));
                            Sorgu.Parameters.AddWithValue("@Iskonto4", Convert.ToDecimal(dt["Iskonto4"]));
                            Sorgu.Parameters.AddWithValue("@Iskonto5", Convert.ToDecimal(dt["Iskonto5"]));
                            Sorgu.Parameters.AddWithValue("@Iskonto6", Convert.ToDecimal(dt["Iskonto6"]));
                            Sorgu.Parameters.AddWithValue("@IskontoTutar1", Convert.ToDecimal(dt["IskontoTutar1"]));
                            Sorgu.Parameters.AddWithValue("@IskontoTutar2", Convert.ToDecimal(dt["IskontoTutar2"]));
                            Sorgu.Parameters.AddWithValue("@IskontoTutar3", Convert.ToDecimal(dt["IskontoTutar3"]));
                            Sorgu.Parameters.AddWithValue("@IskontoTutar4", Convert.ToDecimal(dt["IskontoTutar4"]));
                            Sorgu.Parameters.AddWithValue("@IskontoTutar5", Convert.ToDecimal(dt["IskontoTutar5"]));
                            Sorgu.Parameters.AddWithValue("@IskontoTutar6", Convert.ToDecimal(dt["IskontoTutar6"]));
                            // Vade, TevkifatPay, TevkifatPayda, Sira and the other numeric columns
                            // must hold convertible values. DBNull in any of them throws and rolls
                            // back the whole invoice.
                            Sorgu.Parameters.AddWithValue("@Vade", Convert.ToInt32(dt["Vade"]));
                            Sorgu.Parameters.AddWithValue("@TevkifatPay", Convert.ToInt32(dt["TevkifatPay"]));
                            Sorgu.Parameters.AddWithValue("@TevkifatPayda", Convert.ToInt32(dt["TevkifatPayda"]));
                            Sorgu.Parameters.AddWithValue("@Aciklama1", Convert.ToString(dt["Aciklama1"]));
                            Sorgu.Parameters.AddWithValue("@Aciklama2", Convert.ToString(dt["Aciklama2"]));
                            Sorgu.Parameters.AddWithValue("@Aciklama3", Convert.ToString(dt["Aciklama3"]));
                            Sorgu.Parameters.AddWithValue("@Aciklama4", Convert.ToString(dt["Aciklama4"]));
                            Sorgu.Parameters.AddWithValue("@Aciklama5", Convert.ToString(dt["Aciklama5"]));
                            Sorgu.Parameters.AddWithValue("@Aciklama6", Convert.ToString(dt["Aciklama6"]));
                            Sorgu.Parameters.AddWithValue("@KdvliBirimFiyat", Convert.ToDecimal(dt["KdvliBirimFiyat"]));
                            Sorgu.Parameters.AddWithValue("@KdvliTutar", Convert.ToDecimal(dt["KdvliTutar"]));
                            Sorgu.Parameters.AddWithValue("@IndirimliTutar", Convert.ToDecimal(dt["IndirimliTutar"]));
                            Sorgu.Parameters.AddWithValue("@IndirimTutari", Convert.ToDecimal(dt["IndirimTutari"]));
                            Sorgu.Parameters.AddWithValue("@KdvTutari", Convert.ToDecimal(dt["KdvTutari"]));
                            Sorgu.Parameters.AddWithValue("@Islenmis", !Convert.ToBoolean(bilgi["StokHareketineIslensin"]));
                            Sorgu.Parameters.AddWithValue("@Sira", Convert.ToInt32(dt["Sira"]));
                            Sorgu.Parameters.AddWithValue("@Otv", Convert.ToDecimal(dt["Otv"]));
                            Sorgu.Parameters.AddWithValue("@OtvliBirimFiyat", Convert.ToDecimal(dt["OtvliBirimFiyat"]));
                            Sorgu.Parameters.AddWithValue("@OtvliTutar", Convert.ToDecimal(dt["OtvliTutar"]));
                            Sorgu.Parameters.AddWithValue("@OtvTutari", Convert.ToDecimal(dt["OtvTutari"]));
                            Sorgu.Parameters.AddWithValue("@Tip", islem == FatIslem.Satis ? "SF" : "AF");
                            // Seri must be text of exactly one character, or Convert.ToChar
                            // throws.
                            Sorgu.Parameters.AddWithValue("@Seri", Convert.ToChar(dt["Seri"]));
                            Sorgu.Parameters.AddWithValue("@BaglantiID", Convert.ToString(dt["BaglantiID"]));
                            Sorgu.Parameters.AddWithValue("@Barkod", Convert.ToString(dt["Barkod"]));
                            Sorgu.Parameters.AddWithValue("@KdvliIndirimliTutar", Convert.ToDecimal(dt["KdvliIndirimliTutar"]));
                            Sorgu.Parameters.AddWithValue("@KdvsizBirimFiyat", Convert.ToDecimal(dt["KdvsizBirimfiyat"]));
                            Sorgu.Parameters.AddWithValue("@KdvsizIndirimliBirimFiyat", Convert.ToDecimal(dt["KdvsizIndirimliBirimFiyat"]));
                            // A blank group code is sent as -1.
                            Sorgu.Parameters.AddWithValue("@GrupKodu1ID", Convert.ToString(dt["GrupKodu1ID"]) == "" ? -1 : Convert.ToInt32(dt["GrupKodu1ID"]));
                            Sorgu.Parameters.AddWithValue("@OzgulKutle", Convert.ToDecimal(dt["OzgulKutle"]));
                            // Executed only for its effect; the returned value is converted and
                            // discarded.
                            Convert.ToInt32(Sorgu.ExecuteScalar());
                            // BaglantiBelgeNo holds comma-separated document numbers, and each of
                            // those documents gets this invoice's number written back. An empty
                            // value still yields one empty entry, so both updates run once with an
                            // empty FaturaNo.
                            string[] IrsList = Convert.ToString(dt["BaglantiBelgeNo"]).Split(',');
                            foreach (string irsno in IrsList)
                            {
                                Sorgu.Parameters.Clear();
                                Sorgu.CommandType = CommandType.Text;
                                // Marks SI and AI stock movements under the first non-deleted
                                // SI/AI document with that number; top(1) picks a single header
                                // when several share the number.
                                Sorgu.CommandText = @"Update StokHareketleri Set BaglantiBelgeNo = @BaglantiBelgeNo Where Silindi = 0 and Tip IN ('SI','AI') and UstID = (Select top(1) F.FaturaID From Fatura F(NOLOCK)  Where F.Silindi = 0 and F.FaturaNo = @FaturaNo and F.FaturaTuru IN ('SI','AI')  )";
                                Sorgu.Parameters.AddWithValue("@BaglantiBelgeNo", SeriNo);
                                Sorgu.Parameters.AddWithValue("@FaturaNo", irsno);
                                Sorgu.ExecuteNonQuery();

                                Sorgu.Parameters.Clear();
                                Sorgu.CommandType = CommandType.Text;
                                // The matching document headers get the same link.
                                Sorgu.CommandText = @"Update Fatura Set BaglantiBelgeNo = @BaglantiBelgeNo Where Silindi = 0 and FaturaNo = @FaturaNo and FaturaTuru IN ('SI','AI')  ";
                                Sorgu.Parameters.AddWithValue("@BaglantiBelgeNo", SeriNo);
                                Sorgu.Parameters.AddWithValue("@FaturaNo", irsno);
                                Sorgu.ExecuteNonQuery();
                            }
                        }
                    }
                    // Runs when the row flag is false, which the header received as true. When
                    // CariHareketineIsle is set, the flag was forced to false at the top, so this
                    // block always runs in that case.
                    if (!Convert.ToBoolean(bilgi["CariHareketineIslensin"]))
                    {
                        if (CariHareketineIsle)
                        {
                            // Before posting, p_fat_SecIslensinSil is called with bilgi's
                            // FaturaID, not the newly created ID.
                            Sorgu.Parameters.Clear();
                            Sorgu.CommandType = CommandType.StoredProcedure;
                            Sorgu.CommandText = "p_fat_SecIslensinSil";
                            Sorgu.Parameters.AddWithValue("@KISIT", bilgi["FaturaID"]);
                            Sorgu.Parameters.AddWithValue("@Kullanici", Sirket.KullaniciAdi);
                            Sorgu.Parameters.AddWithValue("@Tip", "F");
                            Sorgu.ExecuteNonQuery();
                        }
                        // The currency code is passed only when currency posting is on; otherwise
                        // it is an empty string.
                        string DovizID = "";
                        if (Convert.ToBoolean(bilgi["CariDovizHareketineIsle"]))
                            DovizID = Convert.ToString(bilgi["DovizVarsayilanID"]);
                        Sorgu.Parameters.Clear();
                        Sorgu.CommandType = CommandType.StoredProcedure;
                        Sorgu.CommandText = "p_fat_CariHareketiKaydet";
                        Sorgu.Parameters.AddWithValue("@FaturaID", ID);
                        Sorgu.Parameters.AddWithValue("@SubeID", Sirket.SubeID);
                        Sorgu.Parameters.AddWithValue("@CariID", CID);
                        // The timestamp is today's date plus the current time of day, parsed from
                        // text. The due date here is today with no due days added, unlike the
                        // header.
                        Sorgu.Parameters.AddWithValue("@Tarih", Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " " + DateTime.Now.TimeOfDay.ToString()));
                        Sorgu.Parameters.AddWithValue("@VadeTarihi", Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")));
                        Sorgu.Parameters.AddWithValue("@FisNo", SeriNo);
                        Sorgu.Parameters.AddWithValue("@HareketTipi", "Fatura");
                        // Sales debit the account with the general total and purchases credit it;
                        // the currency total goes to the same side below.
                        if (islem == FatIslem.Satis)
                        {
                            Sorgu.Parameters.AddWithValue("@Borc", toplam.GenelToplam);
                            Sorgu.Parameters.AddWithValue("@Alacak", 0);
                            Sorgu.Parameters.AddWithValue("@BA", "B");
                        }
                        else
                        {
                            Sorgu.Parameters.AddWithValue("@BA", "A");
                            Sorgu.Parameters.AddWithValue("@Alacak", toplam.GenelToplam);
                            Sorgu.Parameters.AddWithValue("@Borc", 0);
                        }
                        Sorgu.Parameters.AddWithValue("@Aciklama", islem == FatIslem.Satis ? "SatisFaturasi | FATURAMIZ" : "AlisFaturasi | FATURAMIZ");
                        if (dovizhareketi > 0) Sorgu.Parameters.AddWithValue("@Kur", dovizhareketi / CanliKur);
                        else Sorgu.Parameters.AddWithValue("@Kur", 0);
                        Sorgu.Parameters.AddWithValue("@DovizBorc", islem == FatIslem.Satis ? toplam.DovizGenelToplam : 0);
                        Sorgu.Parameters.AddWithValue("@DovizAlacak", islem == FatIslem.Satis ? 0 : toplam.DovizGenelToplam);
                        Sorgu.Parameters.AddWithValue("@DovizID", DovizID);
                        Sorgu.Parameters.AddWithValue("@PlasiyerID", DBNull.Value);
                        Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", Sirket.KullaniciAdi);
                        Sorgu.Parameters.AddWithValue("@Tip", islem == FatIslem.Satis ? "SF" : "AF");
                        Sorgu.Parameters.AddWithValue("@Islem", "Fatura");
                        Sorgu.Parameters.AddWithValue("@GrupKodu1ID", DBNull.Value);
                        Sorgu.Parameters.AddWithValue("@DovizHareketineIsle", false);
                        Sorgu.ExecuteNonQuery();
                    }
                    // One VAT row per rate is saved, each with ID -1 and the new invoice ID as its
                    // parent.
                    List<KdvAyrintisi> kdvAyrintilari = AltKdvAyrintisiHesapla(kalemler);
                    foreach (KdvAyrintisi row in kdvAyrintilari)
                    {
                        Sorgu.Parameters.Clear();
                        Sorgu.CommandType = CommandType.StoredProcedure;
                        Sorgu.CommandText = "p_fat_KdvKaydet";
                        Sorgu.Parameters.AddWithValue("@ID", row.ID);
                        Sorgu.Parameters.AddWithValue("@UstID", ID);
                        Sorgu.Parameters.AddWithValue("@Kdv", row.Kdv);
                        Sorgu.Parameters.AddWithValue("@Matrah", row.Matrah);
                        Sorgu.Parameters.AddWithValue("@KdvTutari", row.KdvTutari);
                        Sorgu.Parameters.AddWithValue("@TevkifatOrani", "");
                        Sorgu.Parameters.AddWithValue("@TevkifatTutari", row.TevkifatTutari);
                        Sorgu.Parameters.AddWithValue("@TahakkukEdenKdv", row.TahakkukEdenKdv);
                        Sorgu.ExecuteNonQuery();
                    }
                    // Commit is the last step, and sonuc becomes true only after it succeeds.
                    trans.Commit();
                    sonuc = true;
                }
                catch (Exception)
                {
                    // The exception is swallowed, so the caller sees only false and no reason.
                    trans.Rollback();
                }
                finally
                {
                    // Unbinds the shared command so later uses are not tied to this finished
                    // transaction.
                    Sorgu.Transaction = null;
                }
            }
            return sonuc;
        }
        /// <summary>
        /// Groups lines by VAT rate, summing VAT amount, taxable base (IndirimliTutar) and
        /// withholding, then sets accrued VAT to VAT minus withholding. Example: two 20% lines with
        /// VAT 20 and 10 and withholding 5/10 give KdvTutari 30, TevkifatTutari 15 and
        /// TahakkukEdenKdv 15. Any exception is swallowed, and the rows built so far are returned.
        /// </summary>
        private static List<KdvAyrintisi> AltKdvAyrintisiHesapla(DataTable kalemler)
        {
            List<KdvAyrintisi> ayrintilar = new List<KdvAyrintisi>();
            try
            {
                string tevkifatoran;
                foreach (DataRow kalem in kalemler.Rows)
                {
                    if (Convert.ToString(kalem["StokKod"]).Length > 0 || Convert.ToString(kalem["StokIsim"]).Length > 0)
                    {
                        decimal kdvorani = Convert.ToDecimal(kalem["Kdv"]);
                        // When both fraction parts are blank, the text is just "/" and the line is
                        // left out of the breakdown entirely. A fraction of 0/0 still counts, with
                        // no withholding.
                        tevkifatoran = Convert.ToString(kalem["TevkifatPay"]) + "/" + Convert.ToString(kalem["TevkifatPayda"]);
                        if (tevkifatoran.Trim() != "/")
                        {
                            // Rates match by decimal equality, so 20 and 20.00 fall into the same
                            // group.
                            var ayrintiListesi = ayrintilar.Where(k => k.Kdv == kdvorani);
                            if (ayrintiListesi.Count() == 0)
                            {
                                KdvAyrintisi row = new KdvAyrintisi();
                                row.ID = -1;
                                row.Kdv = kdvorani;
                                row.KdvTutari = Convert.ToDecimal(kalem["KdvTutari"]);
                                row.Matrah = Convert.ToDecimal(kalem["IndirimliTutar"]);
                                // Withholding is the fraction of this line's VAT, e.g. 20 × 5/10 =
                                // 10. Zero in either part gives 0, and a blank part leaves the
                                // field unset.
                                if (Convert.ToString(kalem["TevkifatPay"]).Length > 0 && Convert.ToString(kalem["TevkifatPayda"]).Length > 0)
                                    if (Convert.ToDecimal(kalem["TevkifatPay"]) == 0 || Convert.ToDecimal(kalem["TevkifatPayda"]) == 0) row.TevkifatTutari = 0;
                                    else row.TevkifatTutari = Convert.ToDecimal(kalem["KdvTutari"]) * (Convert.ToDecimal(kalem["TevkifatPay"]) / Convert.ToDecimal(kalem["TevkifatPayda"]));
                                row.UstID = -1;
                                ayrintilar.Add(row);
                            }
                            else
                            {
                                var mevcutAyrinti = ayrintilar.Where(k => k.Kdv == kdvorani).FirstOrDefault();
                                mevcutAyrinti.KdvTutari += Convert.ToDecimal(kalem["KdvTutari"]);
                                mevcutAyrinti.Matrah += Convert.ToDecimal(kalem["IndirimliTutar"]);
                                if (Convert.ToString(kalem["TevkifatPay"]).Length > 0 && Convert.ToString(kalem["TevkifatPayda"]).Length > 0)
                                    if (Convert.ToDecimal(kalem["TevkifatPay"]) == 0 || Convert.ToDecimal(kalem["TevkifatPayda"]) == 0) mevcutAyrinti.TevkifatTutari += 0;
                                    else mevcutAyrinti.TevkifatTutari += Convert.ToDecimal(kalem["KdvTutari"]) * (Convert.ToDecimal(kalem["TevkifatPay"]) / Convert.ToDecimal(kalem["TevkifatPayda"]));
                            }
                        }
                    }
                }

                // Accrued VAT is computed once per group, after all lines are summed.
                foreach (KdvAyrintisi row in ayrintilar)
                {
                    row.TahakkukEdenKdv = row.KdvTutari - row.TevkifatTutari;
                }
            }
            catch (Exception)
            {
            }
            return ayrintilar;
        }
        public static int StokHareketiKaydet(DataRow dt, Yetki yetki, SqlCommand Sorgu, FatIslem FaturaTuru, int FaturaID, SirketBilgileri Sirket, GenelParametre stokParametre)
        {
            return 0;
        }
        /// <summary>
        /// Saves one serial-number movement through p_fat_StokSeriKaydet on the instance command
        /// and returns the procedure's scalar as an int. GirisCikis is sent as its string form.
        /// </summary>
        public int StokHareketi_StokSeriKaydet(StokSeriHareketi hareket)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.StoredProcedure;
            Sorgu.CommandText = "p_fat_StokSeriKaydet";
            Sorgu.Parameters.AddWithValue("@ID", hareket.SeriID);
            Sorgu.Parameters.AddWithValue("@StokID", hareket.StokKod);
            Sorgu.Parameters.AddWithValue("@HareketID", hareket.HareketID);
            Sorgu.Parameters.AddWithValue("@UstID", hareket.UstID);
            Sorgu.Parameters.AddWithValue("@SeriNo", hareket.SeriNo);
            Sorgu.Parameters.AddWithValue("@Tarih", hareket.Tarih);
            Sorgu.Parameters.AddWithValue("@GC", Convert.ToString(hareket.GirisCikis));
            Sorgu.Parameters.AddWithValue("@Miktar", hareket.Miktar);
            Sorgu.Parameters.AddWithValue("@Birim", hareket.Birim);
            Sorgu.Parameters.AddWithValue("@Aciklama1", hareket.Aciklama1);
            Sorgu.Parameters.AddWithValue("@Aciklama2", hareket.Aciklama2);
            Sorgu.Parameters.AddWithValue("@Aciklama3", hareket.Aciklama3);
            Sorgu.Parameters.AddWithValue("@Aciklama4", hareket.Aciklama4);
            Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", hareket.KayitYapanKullanici);
            Sorgu.Parameters.AddWithValue("@DepoID", hareket.DepoID);
            if (hareket.GuidID != null)
                Sorgu.Parameters.AddWithValue("@GuidID", hareket.GuidID);
            else
                Sorgu.Parameters.AddWithValue("@GuidID", null);
            return Convert.ToInt32(Sorgu.ExecuteScalar());
        }
        public void Stok_TopluStokGuncelle(string kisit, StokAlan islem, object deger)
        {
            string atama = "";
            string degerParametresi = null;
            switch (islem)
            {
                case StokAlan.Durumu:
                    // Only the exact text "Aktif" activates the stock; anything else deactivates
                    // it.
                    if (Convert.ToString(deger) == "Aktif") atama = " Durumu = 1 ";
                    else atama = " Durumu = 0 ";
                    break;
                case StokAlan.VarsayilanBirim:
                    atama = " OlcuBirimi  = @Deger ";
                    degerParametresi = Convert.ToString(deger);
                    break;
                case StokAlan.YerliUretimAdi:
                    atama = " UretimYeriID  = @Deger ";
                    degerParametresi = Convert.ToString(deger);
                    break;
                case StokAlan.YerliUretim:
                    atama = " YerliUretim  = @Deger ";
                    degerParametresi = Convert.ToString(deger);
                    break;
                case StokAlan.VadeGunu:
                    // Example: 12,5 under a comma-decimal culture is written as 12.5.
                    atama = " VadeGunu = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + "  ";
                    break;
                case StokAlan.KdvAlis:
                    atama = " KdvAlis = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.KdvSatis:
                    atama = " KdvSatis = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.Otv:
                    atama = " Otv = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.Oiv:
                    atama = " Oiv = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.OtvFiyati:
                    atama = " OtvFiyat = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.TevkifatOraniPay:
                    atama = " TevkifatPay = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.TevkifatOraniPayda:
                    atama = " TevkifatPayda = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.GrupKodu1:
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    // Resolves the group code text to its ID in GrupKodlari. The other group,
                    // brand, model, colour, size and quality cases do the same with their own Tur
                    // value, and top(1) takes a single match when codes repeat.
                    Sorgu.CommandText = "select top(1) GrupKodID from GrupKodlari Where Tur = 'GrupKodu1' and GrupKod = @GrupKod";
                    Sorgu.Parameters.AddWithValue("@GrupKod", Convert.ToString(deger));
                    atama = " GrupKodu1ID = " + Sorgu.ExecuteScalar() + " ";
                    break;
                case StokAlan.GrupKodu2:
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    Sorgu.CommandText = "select top(1) GrupKodID from GrupKodlari Where Tur = 'GrupKodu2' and GrupKod = @GrupKod";
                    Sorgu.Parameters.AddWithValue("@GrupKod", Convert.ToString(deger));
                    atama = " GrupKodu2ID = " + Sorgu.ExecuteScalar() + " ";
                    break;
                case StokAlan.GrupKodu3:
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    Sorgu.CommandText = "select top(1) GrupKodID from GrupKodlari Where Tur = 'GrupKodu3' and GrupKod = @GrupKod";
                    Sorgu.Parameters.AddWithValue("@GrupKod", Convert.ToString(deger));
                    atama = " GrupKodu3ID = " + Sorgu.ExecuteScalar() + " ";
                    break;
                case StokAlan.GrupKodu4:
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    Sorgu.CommandText = "select top(1) GrupKodID from GrupKodlari Where Tur = 'GrupKodu4' and GrupKod = @GrupKod";
                    Sorgu.Parameters.AddWithValue("@GrupKod", Convert.ToString(deger));
                    atama = " GrupKodu4ID = " + Sorgu.ExecuteScalar() + " ";
                    break;
                case StokAlan.GrupKodu5:
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    Sorgu.CommandText = "select top(1) GrupKodID from GrupKodlari Where Tur = 'GrupKodu5' and GrupKod = @GrupKod";
                    Sorgu.Parameters.AddWithValue("@GrupKod", Convert.ToString(deger));
                    atama = " GrupKodu5ID = " + Sorgu.ExecuteScalar() + " ";
                    break;
                case StokAlan.GrupKodu6:
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    Sorgu.CommandText = "select top(1) GrupKodID from GrupKodlari Where Tur = 'GrupKodu6' and GrupKod = @GrupKod";
                    Sorgu.Parameters.AddWithValue("@GrupKod", Convert.ToString(deger));
                    atama = " GrupKodu6ID = " + Sorgu.ExecuteScalar() + " ";
                    break;
                case StokAlan.Marka:
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    Sorgu.CommandText = "select top(1) GrupKodID from GrupKodlari Where Tur = 'StokMarka' and GrupKod = @GrupKod";
                    Sorgu.Parameters.AddWithValue("@GrupKod", Convert.ToString(deger));
                    atama = " MarkaID = " + Sorgu.ExecuteScalar() + " ";
                    break;
                case StokAlan.Model:
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    Sorgu.CommandText = "select top(1) GrupKodID from GrupKodlari Where Tur = 'StokModel' and GrupKod = @GrupKod";
                    Sorgu.Parameters.AddWithValue("@GrupKod", Convert.ToString(deger));
                    atama = " ModelID = " + Sorgu.ExecuteScalar() + " ";
                    break;
                case StokAlan.Renk:
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    Sorgu.CommandText = "select top(1) GrupKodID from GrupKodlari Where Tur = 'StokRenk' and GrupKod = @GrupKod";
                    Sorgu.Parameters.AddWithValue("@GrupKod", Convert.ToString(deger));
                    atama = " RenkID = " + Sorgu.ExecuteScalar() + " ";
                    break;
                case StokAlan.Beden:
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    Sorgu.CommandText = "select top(1) GrupKodID from GrupKodlari Where Tur = 'StokBeden' and GrupKod = @GrupKod";
                    Sorgu.Parameters.AddWithValue("@GrupKod", Convert.ToString(deger));
                    atama = " BedenID = " + Sorgu.ExecuteScalar() + " ";
                    break;
                case StokAlan.UreticiFirma:
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    // The producer is looked up as a non-deleted account by its code.
                    Sorgu.CommandText = "select top(1) CariID from Cariler(NOLOCK) Where Silindi = 0 and CariKod = @CariKod ";
                    Sorgu.Parameters.AddWithValue("@CariKod", Convert.ToString(deger));
                    atama = " UreticiFirmaID = " + Sorgu.ExecuteScalar() + " ";
                    break;
                case StokAlan.Kalite:
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    Sorgu.CommandText = "select top(1) GrupKodID from GrupKodlari Where Tur = 'StokKalite' and GrupKod = @GrupKod";
                    Sorgu.Parameters.AddWithValue("@GrupKod", Convert.ToString(deger));
                    atama = " KaliteID = " + Sorgu.ExecuteScalar() + " ";
                    break;
                case StokAlan.StokAnaKod:
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    // The main stock is looked up as a non-deleted stock by its code.
                    Sorgu.CommandText = "select top(1) StokID from Stoklar(NOLOCK) Where Silindi = 0 and StokKod = @StokKod ";
                    Sorgu.Parameters.AddWithValue("@StokKod", Convert.ToString(deger));
                    atama = " AnaStokID = " + Sorgu.ExecuteScalar() + " ";
                    break;
                case StokAlan.SatisIskonto1:
                    atama = " IskontoSatis1 = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.SatisIskonto2:
                    atama = " IskontoSatis2 = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.SatisIskonto3:
                    atama = " IskontoSatis3 = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.SatisIskonto4:
                    atama = " IskontoSatis4 = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.AlisIskonto1:
                    atama = " IskontoAlis1 = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.AlisIskonto2:
                    atama = " IskontoAlis2 = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.AlisIskonto3:
                    atama = " IskontoAlis3 = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.AlisIskonto4:
                    atama = " IskontoAlis4 = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.MinimumStok:
                    atama = " MinimumStok = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.MaksimumStok:
                    atama = " MaxsimumStok = " + Convert.ToDecimal(deger).ToString().Replace(',', '.') + " ";
                    break;
                case StokAlan.LimitUyarisi:
                    atama = " LimitUyarisi = " + (Convert.ToBoolean(deger) == true ? "1" : "0") + " ";
                    break;
                case StokAlan.LimitDisindaIslemiDurdur:
                    atama = " LimitDisindaIslemiDurdur = " + (Convert.ToBoolean(deger) == true ? "1" : "0") + " ";
                    break;
                case StokAlan.EksiBakiyeUyarisi:
                    atama = " EksiBakiyeUyarisi = " + (Convert.ToBoolean(deger) == true ? "1" : "0") + " ";
                    break;
                case StokAlan.EksiBakiyeUyarisindaIslemiDurdur:
                    atama = " EksiBakiyedeIslemiDurdur = " + (Convert.ToBoolean(deger) == true ? "1" : "0") + " ";
                    break;
                case StokAlan.StokKilitle:
                    atama = " StokKilitle = " + (Convert.ToBoolean(deger) == true ? "1" : "0") + " ";
                    break;
                case StokAlan.TeraziUrunu:
                    atama = " TeraziUrunu = " + (Convert.ToBoolean(deger) == true ? "1" : "0") + " ";
                    break;
                case StokAlan.VarsayilanDepo:
                    atama = " VarsayilanDepo = @Deger ";
                    degerParametresi = Convert.ToString(deger);
                    break;
                case StokAlan.GiristeSeriKullan:
                    atama = " GiristeSeriKullan = " + (Convert.ToBoolean(deger) == true ? "1" : "0") + " ";
                    break;
                case StokAlan.CikistaSeriKullan:
                    atama = " CikistaSeriKullan = " + (Convert.ToBoolean(deger) == true ? "1" : "0") + " ";
                    break;
                case StokAlan.StokKod:
                    atama = " StokKod = @Deger ";
                    degerParametresi = Convert.ToString(deger);
                    break;
                case StokAlan.StokIsim:
                    atama = " StokIsim = @Deger ";
                    degerParametresi = Convert.ToString(deger);
                    break;
                case StokAlan.OlcuBirimi:
                    atama = " OlcuBirimi = @Deger ";
                    degerParametresi = Convert.ToString(deger);
                    break;
                case StokAlan.UreticiKodu:
                    atama = " UreticiKodu = @Deger ";
                    degerParametresi = Convert.ToString(deger);
                    break;
                case StokAlan.Aciklama1:
                    atama = " Aciklama1 = @Deger ";
                    degerParametresi = Convert.ToString(deger);
                    break;
                case StokAlan.Aciklama2:
                    atama = " Aciklama2 = @Deger ";
                    degerParametresi = Convert.ToString(deger);
                    break;
                case StokAlan.Aciklama3:
                    atama = " Aciklama3 = @Deger ";
                    degerParametresi = Convert.ToString(deger);
                    break;
                case StokAlan.Aciklama4:
                    atama = " Aciklama4 = @Deger ";
                    degerParametresi = Convert.ToString(deger);
                    break;
                default:
                    break;
            }
            // Every entry in kisit must parse as an integer, so only numbers reach the IN list. An
            // empty or non-numeric entry makes Convert.ToInt32 throw FormatException before any
            // update runs. Example: " 4, 9 " becomes "4,9".
            string stokIdListesi = string.Join(",", kisit.Split(',').Select(k => Convert.ToInt32(k.Trim())));
            // Clearing here also discards the lookup parameter used by the code-like cases; the ID
            // they found is already embedded in atama.
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = " Update Stoklar Set " + atama + "  Where StokID IN (" + stokIdListesi + ")";
            // Only the text-valued cases add @Deger; numeric and boolean cases have no parameter.
            if (degerParametresi != null) Sorgu.Parameters.AddWithValue("@Deger", degerParametresi);
            Sorgu.ExecuteNonQuery();
        }
        /// <summary>
        /// Changes one price of a stock through p_StokFiyatlarArttirAzalt, passing deger as both
        /// price and amount, together with the source price side and slot. Returns an empty string
        /// on success. On any failure it looks up the stock's code and name and returns a message
        /// that the stock was not updated. If the stock is not found, a failure also returns an
        /// empty string.
        /// </summary>
        public string Stok_TopluStokGuncelle(string KullaniciAdi, int StokID, StokAlan islem, char AlisSatis, int FiyatSira, object deger, char KaynakAlisSatis, int KaynakfiyatSira)
        {
            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.StoredProcedure;
                Sorgu.CommandText = "p_StokFiyatlarArttirAzalt";
                Sorgu.Parameters.AddWithValue("@StokID", StokID);
                Sorgu.Parameters.AddWithValue("@Tip", AlisSatis);
                Sorgu.Parameters.AddWithValue("@Sira", FiyatSira);
                Sorgu.Parameters.AddWithValue("@Fiyat", Convert.ToDecimal(deger));
                Sorgu.Parameters.AddWithValue("@Tutar", Convert.ToDecimal(deger));
                Sorgu.Parameters.AddWithValue("@KaynakAlisSatis", KaynakAlisSatis);
                Sorgu.Parameters.AddWithValue("@KaynakSira", KaynakfiyatSira);
                Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", KullaniciAdi);
                Sorgu.ExecuteNonQuery();
                return "";
            }
            catch (Exception)
            {
                // The original exception is dropped; only the message text goes back.
                string sonuc = "";
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                Sorgu.CommandText = "SELECT StokKod,StokIsim FROM Stoklar WHERE StokID = @StokID";
                Sorgu.Parameters.AddWithValue("@StokID", StokID);
                using (var rd = Sorgu.ExecuteReader())
                {
                    if (rd.Read())
                    {
                        sonuc = sonuc + "Stok Kodu = " + rd["StokKod"].ToString() + "  StokIsim = " + rd["StokIsim"].ToString() + "  Guncellenemedi";
                    }
                }
                return sonuc;
            }
        }

        /// <summary>
        /// Stores a document string through p_BelgeKaydet with BelgeID -1. The command type is set
        /// after the parameters, which makes no difference because nothing runs until
        /// ExecuteNonQuery.
        /// </summary>
        public void BelgeKaydet(SirketBilgileri _Sirket, string BelgeTuru, string BelgeIsmi, string Aciklama, string Belge, int ID, string Modul)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandText = @"p_BelgeKaydet";
            Sorgu.Parameters.AddWithValue("@BelgeID", -1);
            Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", _Sirket.KullaniciAdi);
            Sorgu.Parameters.AddWithValue("@BelgeTuru", BelgeTuru);
            Sorgu.Parameters.AddWithValue("@BelgeIsmi", BelgeIsmi);
            Sorgu.Parameters.AddWithValue("@Aciklama", Aciklama);
            Sorgu.Parameters.AddWithValue("@Modul", Modul);
            Sorgu.Parameters.AddWithValue("@Belge", Belge);
            Sorgu.Parameters.AddWithValue("@ID", ID);
            Sorgu.CommandType = CommandType.StoredProcedure;
            Sorgu.ExecuteNonQuery();
        }
        /// <summary>
        /// Fetches a stored string through p_GridAyari, keyed by user, type, name, module and ID. A
        /// null or DBNull result becomes an empty string through Convert.ToString.
        /// </summary>
        public string BelgeGetir(SirketBilgileri _Sirket, string BelgeTuru, string BelgeIsmi, string Modul, int ID)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandText = @"p_GridAyari";
            Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", _Sirket.KullaniciAdi);
            Sorgu.Parameters.AddWithValue("@BelgeTuru", BelgeTuru);
            Sorgu.Parameters.AddWithValue("@BelgeIsmi", BelgeIsmi);
            Sorgu.Parameters.AddWithValue("@Modul", Modul);
            Sorgu.Parameters.AddWithValue("@ID", ID);
            Sorgu.CommandType = CommandType.StoredProcedure;
            return Convert.ToString(Sorgu.ExecuteScalar());
        }
        /// <summary>
        /// Evaluates a user formula over six numbers and a density value by wrapping it in a
        /// generated class, compiling it at runtime and calling its Hesapla method. AciklamaN names
        /// are rewritten to aN, then the text is checked against a pattern, whose failure throws
        /// ArgumentException unwrapped. Compile and creation failures are wrapped in
        /// InvalidOperationException with the formula text. Errors during evaluation, such as
        /// decimal division by zero, propagate unwrapped from the final call.
        /// </summary>
        public static string DynamicCodeExecute(decimal a1, decimal a2, decimal a3, decimal a4, decimal a5, decimal a6, decimal OzgulKutle, string formul)
        {
            var codeBuilder = new StringBuilder();
            codeBuilder.AppendLine("using System;");
            codeBuilder.AppendLine("using System.Windows.Forms;");
            codeBuilder.AppendLine("using System.Collections.Generic;");
            codeBuilder.AppendLine();
            codeBuilder.AppendLine("namespace Formul");
            codeBuilder.AppendLine("{");
            codeBuilder.AppendLine("      public class FormulHesapla");
            codeBuilder.AppendLine("      {");
            codeBuilder.AppendLine("            public string Hesapla(decimal a1,decimal a2,decimal a3,decimal a4,decimal a5,decimal a6,decimal OzgulKutle)");
            codeBuilder.AppendLine("            {");
            // Replace is literal, so a name like Aciklama10 becomes a10, which then fails the
            // pattern check.
            formul = formul.Replace("Aciklama1", "a1");
            formul = formul.Replace("Aciklama2", "a2");
            formul = formul.Replace("Aciklama3", "a3");
            formul = formul.Replace("Aciklama4", "a4");
            formul = formul.Replace("Aciklama5", "a5");
            formul = formul.Replace("Aciklama6", "a6");

            // Yalnız hesap derlenir: sayılar, a1-a6, OzgulKutle, + - * / % ve parantez.
            if (!Regex.IsMatch(formul, @"^(\s|[-+*/%()]|\d+(\.\d+)?[mM]?\b|a[1-6]\b|OzgulKutle\b)*$"))
                throw new ArgumentException("Formülde yalnız sayı, Aciklama1-6, OzgulKutle ve + - * / % ( ) olabilir: " + formul);
            // The pattern allows only whitespace, the operators and parentheses, numbers with an
            // optional decimal part and m suffix, a1 to a6, and OzgulKutle. Each number or name
            // must end at a word boundary, so "2a1" fails. A number with a decimal point but no m
            // is a double in C#, so "a1*2.5" passes the pattern but fails to compile against
            // decimal operands, while "a1*2.5m" compiles. Integer literals divide as integers, so
            // "1/2" yields 0.
            codeBuilder.AppendLine("return Convert.ToString(" + formul + ");");
            codeBuilder.AppendLine("            }");
            codeBuilder.AppendLine("      }");
            codeBuilder.AppendLine("}");


            var code = codeBuilder.ToString();
            // The generated class is created with no constructor arguments.
            var parameters = new object[0];
            dynamic formulHesapla = null;
            try
            {

                formulHesapla = CodeHelper.DerleVeOlustur(code, "Formul.FormulHesapla", parameters);
                // A compilation failure comes back as the error collection instead of an instance.
                // It is turned into one message holding the line, column, code and text of each
                // error.
                if (formulHesapla is System.CodeDom.Compiler.CompilerErrorCollection)
                {
                    var stringBuilder = new StringBuilder();

                    foreach (System.CodeDom.Compiler.CompilerError error in (System.CodeDom.Compiler.CompilerErrorCollection)formulHesapla)
                    {
                        stringBuilder.AppendLine(string.Format("{0}:{1} {2} {3}", error.Line, error.Column, error.ErrorNumber, error.ErrorText));
                    }
                    throw new InvalidOperationException(stringBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                // This also wraps the exception thrown just above, so compile errors end up nested
                // inside a second message.
                throw new InvalidOperationException("Formül hesaplanamadı: " + formul + Environment.NewLine + ex.Message, ex);
            }
            // Called through dynamic binding. The generated method returns the result already
            // converted to a string under the current culture.
            return formulHesapla.Hesapla(a1, a2, a3, a4, a5, a6, OzgulKutle);
        }

        /// <summary>
        /// Shows the default wait form with a fixed caption and the given text, using "Form
        /// Açılıyor..." when the text is empty. Nothing happens while a debugger is attached.
        /// </summary>
        public static void LoadingShow(string loadingtext)
        {
            if (Debugger.IsAttached) return;
            if (loadingtext == "") loadingtext = "Form Açılıyor...";
            SplashScreenManager.ShowDefaultWaitForm("Lütfen Bekleyiniz!!", loadingtext);
        }
        /// <summary>
        /// Mirrors LoadingShow: with a debugger attached, neither call touches the splash screen
        /// manager.
        /// </summary>
        public static void LoadingHide()
        {
            if (Debugger.IsAttached) return;
            SplashScreenManager.CloseForm();
        }
        /// <summary>
        /// Inserts a scheduler appointment through p_AppointmentsInsert and returns the scalar
        /// result as an int. ReminderInfo is parsed as a human-readable time span, and the alert
        /// time is StartDate minus that span; a 15-minute span before 10:00 gives 09:45. The alert
        /// time is written into the reminder XML in invariant MM/dd/yyyy HH:mm:ss form.
        /// </summary>
        public static int AppointmentsInsert(SqlCommand Sorgu, int Type, DateTime StartDate, DateTime EndDate, bool AllDay, string Subject, string Location, string Description, int Status, int Label, int ResourceID, string ResourceIDs, string ReminderInfo, string RecurrenceInfo, string TimeZoneId, string CustomField1, string CustomField2, string BelgeNo, string Tip)
        {
            var timeSpan = HumanReadableTimeSpanHelper.Parse(ReminderInfo);
            var timeBeforeStart = timeSpan.ToString();
            var alertTime = StartDate.Subtract(timeSpan).ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.StoredProcedure;
            Sorgu.CommandText = "p_AppointmentsInsert";
            Sorgu.Parameters.AddWithValue("@Type", Type);
            Sorgu.Parameters.AddWithValue("@StartDate", StartDate);
            Sorgu.Parameters.AddWithValue("@EndDate", EndDate);
            Sorgu.Parameters.AddWithValue("@AllDay", AllDay);
            Sorgu.Parameters.AddWithValue("@Subject", Subject);
            Sorgu.Parameters.AddWithValue("@Location", Location);
            Sorgu.Parameters.AddWithValue("@Description", Description);
            Sorgu.Parameters.AddWithValue("@Status", Status);
            Sorgu.Parameters.AddWithValue("@Label", Label);
            Sorgu.Parameters.AddWithValue("@ResourceID", ResourceID);
            Sorgu.Parameters.AddWithValue("@ResourceIDs", ResourceIDs);
            Sorgu.Parameters.AddWithValue("@ReminderInfo", ReminderInfoCreate(timeBeforeStart, alertTime));
            Sorgu.Parameters.AddWithValue("@RecurrenceInfo", RecurrenceInfo);
            Sorgu.Parameters.AddWithValue("@TimeZoneId", TimeZoneId);
            Sorgu.Parameters.AddWithValue("@CustomField1", CustomField1);
            Sorgu.Parameters.AddWithValue("@CustomField2", CustomField2);
            Sorgu.Parameters.AddWithValue("@BelgeNo", BelgeNo);
            Sorgu.Parameters.AddWithValue("@Tip", Tip);
            return Convert.ToInt32(Sorgu.ExecuteScalar());
        }
        /// <summary>
        /// Deletes every appointment whose BelgeNo and Tip match and returns the number of rows
        /// removed. The ID argument is compared with BelgeNo.
        /// </summary>
        public static int AppointmentsDelete(SqlCommand Sorgu, string ID, string Tip)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = "Delete from Appointments where BelgeNo = @BelgeNo and Tip = @Tip";
            Sorgu.Parameters.AddWithValue("@BelgeNo", ID);
            Sorgu.Parameters.AddWithValue("@Tip", Tip);
            return Sorgu.ExecuteNonQuery();
        }
        /// <summary>
        /// Builds a one-reminder XML string by concatenation, inserting the values unchanged.
        /// AppointmentsInsert passes a TimeSpan string and an invariant-formatted date.
        /// </summary>
        private static string ReminderInfoCreate(string timespan, string reminderdate)
        {
            string xml = "<Reminders>";
            xml += "<Reminder AlertTime=\"" + reminderdate + "\" TimeBeforeStart=\"" + timespan + "\" />";
            xml += "</Reminders>";
            return xml;
        }
        private static byte[] _salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
    }
}
