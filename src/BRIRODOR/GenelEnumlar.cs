namespace BRIRODOR
{
    public static class GenelEnumlar
    {
        /// <summary>
        /// Yazarkasadan alınan cari tahsilatın ödeme şekli.
        /// </summary>
        public enum CariTahsilatTipi
        {
            Nakit, KrediKarti
        }
    }
}
