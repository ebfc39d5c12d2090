/*
 * Line-level and invoice-level amount calculation for invoice entry. Each HesaplamaSatiriViewModel
 * computes its own amounts in Hesapla from price, quantity, VAT rate and six chained percentage
 * discounts. GenelIndirimManager listens to a BindingList and reruns Hesapla on rows that are
 * added, changed or reset. GenelToplamlarHesaplamaManager recomputes every filled row and sums
 * rounded amounts into a FaturaGenelToplam. Rounding digits come from GenelParametre, and a new
 * instance is used when none is given.
 */
using MineTra.Genel;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace MineTra.HesaplamaMotoru
{
    /// <summary>
    /// Bir fatura satırı: girilen fiyat, miktar, KDV ve altı zincir iskonto ile bunlardan
    /// hesaplanan tutarlar (SelveNia.FaturaKalemDetayHesapla'nın kuralları).
    /// </summary>
    public class HesaplamaSatiriViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private decimal fiyat, miktar, kdv, iskonto1, iskonto2, iskonto3, iskonto4, iskonto5, iskonto6;
        private bool kdvDahil;

        /// <summary>
        /// Raises PropertyChanged only when the value really changes. A BindingList of such items
        /// turns that event into an ItemChanged notification, which is what triggers recalculation.
        /// </summary>
        private void Degistir<T>(ref T alan, T deger, [CallerMemberName] string ad = null)
        {
            if (Equals(alan, deger)) return;
            alan = deger;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(ad));
        }

        /// <summary>
        /// These plain properties do not notify, so changing them does not cause a recalculation.
        /// </summary>
        public int StokID { get; set; }
        public string StokKod { get; set; }
        public string StokIsim { get; set; }
        public string Birim { get; set; }
        public decimal Fiyat { get => fiyat; set => Degistir(ref fiyat, value); }
        public decimal Miktar { get => miktar; set => Degistir(ref miktar, value); }
        public decimal Kdv { get => kdv; set => Degistir(ref kdv, value); }
        public bool KdvDahil { get => kdvDahil; set => Degistir(ref kdvDahil, value); }
        public decimal Iskonto1 { get => iskonto1; set => Degistir(ref iskonto1, value); }
        public decimal Iskonto2 { get => iskonto2; set => Degistir(ref iskonto2, value); }
        public decimal Iskonto3 { get => iskonto3; set => Degistir(ref iskonto3, value); }
        public decimal Iskonto4 { get => iskonto4; set => Degistir(ref iskonto4, value); }
        public decimal Iskonto5 { get => iskonto5; set => Degistir(ref iskonto5, value); }
        public decimal Iskonto6 { get => iskonto6; set => Degistir(ref iskonto6, value); }
        /// <summary>
        /// Tutar olarak girilen iskontolar; FaturaKalemDetayHesapla gibi yalnız taşınır, hesaba girmez.
        /// </summary>
        public decimal IskontoTutar1 { get; set; }
        public decimal IskontoTutar2 { get; set; }
        public decimal IskontoTutar3 { get; set; }
        public decimal IskontoTutar4 { get; set; }
        public decimal IskontoTutar5 { get; set; }
        public decimal IskontoTutar6 { get; set; }

        /// <summary>
        /// Set only by Hesapla, which raises no events, so recalculating inside a change
        /// notification cannot recurse.
        /// </summary>
        public decimal Tutar { get; private set; }
        public decimal IndirimTutari { get; private set; }
        public decimal IndirimliTutar { get; private set; }
        public decimal KdvTutari { get; private set; }
        public decimal KdvliTutar { get; private set; }
        public decimal KdvliIndirimliTutar { get; private set; }

        internal void Hesapla(GenelParametre parametre)
        {
            // Intermediate results keep one digit more than price precision; OndalikFiyat 2 rounds
            // to 3 places.
            int ondalik = parametre.OndalikFiyat + 1;
            // Turns the percentage into a factor: Kdv 18 gives 1.18.
            decimal oran = 1 + Kdv / 100;
            Tutar = Fiyat * Miktar;
            // With KdvDahil the entered price includes VAT, so the discount base is the net
            // amount. Fiyat 118, Miktar 1, Kdv 18 gives 100.000.
            decimal indirimli = KdvDahil ? Math.Round(Tutar / oran, ondalik) : Tutar, iskontosuz = indirimli;
            // A zero or negative base is left undiscounted.
            if (indirimli > 0)
                foreach (decimal iskonto in new[] { Iskonto1, Iskonto2, Iskonto3, Iskonto4, Iskonto5, Iskonto6 })
                    indirimli = Math.Round(indirimli * (1 - iskonto / 100), ondalik);
            IndirimTutari = iskontosuz - indirimli;
            IndirimliTutar = indirimli;
            // With KdvDahil, KdvliTutar is the gross entered amount before discounts. With 118
            // inclusive and 10% off, KdvliTutar is 118, KdvTutari is 90×1.18−90 = 16.2
            // (unrounded), and KdvliIndirimliTutar is 106.2.
            KdvliTutar = KdvDahil ? Tutar : Math.Round(indirimli * oran, ondalik);
            KdvTutari = KdvDahil ? indirimli * oran - indirimli : KdvliTutar - indirimli;
            // At zero VAT the net amount is used as it is, without rounding.
            KdvliIndirimliTutar = Kdv == 0 ? indirimli : Math.Round(indirimli * oran, ondalik);
        }

        /// <summary>
        /// Only rows with a stock name or code count; the totals skip all others.
        /// </summary>
        internal bool Dolu => (StokIsim ?? "").Length > 0 || (StokKod ?? "").Length > 0;
    }

    /// <summary>
    /// Satır listesine bağlanır; eklenen ya da değişen her satırın iskonto ve KDV tutarlarını
    /// hemen yeniden hesaplar.
    /// </summary>
    public class GenelIndirimManager
    {
        private readonly BindingList<HesaplamaSatiriViewModel> liste;
        private readonly GenelParametre parametre;

        /// <summary>
        /// Existing rows are computed once before subscribing, and later changes arrive through
        /// ListChanged.
        /// </summary>
        public GenelIndirimManager(BindingList<HesaplamaSatiriViewModel> liste, GenelParametre parametre = null)
        {
            this.liste = liste;
            this.parametre = parametre ?? new GenelParametre();
            foreach (var satir in liste) satir.Hesapla(this.parametre);
            liste.ListChanged += ListeDegisti;
        }

        private void ListeDegisti(object sender, ListChangedEventArgs e)
        {
            // Reset recomputes every row. Added or changed rows recompute only the row at
            // NewIndex, after a bounds check. Deletions and moves leave the remaining rows' values
            // unchanged.
            if (e.ListChangedType == ListChangedType.Reset)
                foreach (var satir in liste) satir.Hesapla(parametre);
            else if ((e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemChanged) && e.NewIndex >= 0 && e.NewIndex < liste.Count)
                liste[e.NewIndex].Hesapla(parametre);
        }
    }

    public class FaturaGenelToplamHesaplamaParametreleri
    {
        /// <summary>
        /// Faturanın altından düşülen iskonto tutarı.
        /// </summary>
        public decimal AltIskonto { get; set; }
        public decimal EkKesintiler { get; set; }
    }

    /// <summary>
    /// GenelToplamHesapla leaves TevkifatTutari, OdenecekKdv, OtvTutari and DovizGenelToplam at
    /// zero.
    /// </summary>
    public class FaturaGenelToplam
    {
        public decimal Toplam { get; set; }
        public decimal AraToplam { get; set; }
        public decimal SatirIskontosu { get; set; }
        public decimal HesaplananKdv { get; set; }
        public decimal TevkifatTutari { get; set; }
        public decimal ToplamIskonto { get; set; }
        public decimal OdenecekKdv { get; set; }
        public decimal GenelToplam { get; set; }
        public decimal OtvTutari { get; set; }
        /// <summary>
        /// AraToplam + HesaplananKdv ile GenelToplam arasındaki fark: yuvarlama ve alt iskonto.
        /// </summary>
        public decimal YuvarlamaFarki { get; set; }
        public decimal DovizGenelToplam { get; set; }
    }

    /// <summary>
    /// Satırlardan faturanın genel toplamlarını SelveNia.AltToplamlariHesapla'nın kurallarıyla
    /// hesaplar (satırlar ÖTV, tevkifat ve kur taşımaz; bunların tutarları sıfırdır).
    /// </summary>
    public class GenelToplamlarHesaplamaManager
    {
        private readonly BindingList<HesaplamaSatiriViewModel> liste;
        private readonly GenelParametre parametre;

        public GenelToplamlarHesaplamaManager(BindingList<HesaplamaSatiriViewModel> liste, GenelParametre parametre = null)
        {
            this.liste = liste;
            this.parametre = parametre ?? new GenelParametre();
        }

        public FaturaGenelToplam GenelToplamHesapla(FaturaGenelToplamHesaplamaParametreleri indirim)
        {
            // Row amounts and gross amounts are rounded to GenelToplamOndalik; discounts and VAT
            // are rounded to OndalikFiyat.
            int ondalik = parametre.OndalikFiyat, genelOndalik = parametre.GenelToplamOndalik;
            decimal toplam = 0, satirIskontosu = 0, kdv = 0, kdvliToplam = 0;
            foreach (var satir in liste.Where(s => s.Dolu))
            {
                // Each row is recomputed here, so the totals do not depend on a
                // GenelIndirimManager being attached.
                satir.Hesapla(parametre);
                toplam += Math.Round(satir.Tutar, genelOndalik);
                kdvliToplam += Math.Round(satir.KdvliTutar, genelOndalik);
                satirIskontosu += Math.Round(satir.IndirimTutari, ondalik);
                kdv += Math.Round(satir.KdvTutari, ondalik);
                // For VAT-inclusive rows the VAT share is taken back out, so toplam stays net.
                // With Tutar 118 and Kdv 18, the row adds 118−18 = 100, and the running total is
                // rounded again.
                if (satir.KdvDahil)
                    toplam = Math.Round(toplam - (satir.Tutar - Math.Round(satir.Tutar / (1 + satir.Kdv / 100), ondalik)), ondalik);
            }
            // A null parameter object means no sub-total discount.
            decimal altIskonto = indirim?.AltIskonto ?? 0, araToplam = toplam - satirIskontosu, toplamIskonto = satirIskontosu + altIskonto;
            // Used only when there is no discount at all: the gap between summed net plus VAT and
            // the summed gross rows, which comes from per-row rounding. GenelToplam then equals
            // the gross sum exactly.
            decimal yuvarla = toplamIskonto == 0 ? araToplam + kdv - kdvliToplam : 0;
            // A sub-total discount lowers GenelToplam through YuvarlamaFarki while HesaplananKdv
            // stays as summed from the rows. For example, araToplam 90, kdv 16.2 and altIskonto 5
            // give a GenelToplam of 101.2.
            if (altIskonto > 0) yuvarla += altIskonto;
            return new FaturaGenelToplam
            {
                Toplam = toplam,
                AraToplam = araToplam,
                SatirIskontosu = satirIskontosu,
                HesaplananKdv = kdv,
                ToplamIskonto = toplamIskonto,
                GenelToplam = araToplam + kdv - yuvarla,
                YuvarlamaFarki = yuvarla
            };
        }
    }
}
