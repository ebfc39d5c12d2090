using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace IDUtils.Hata
{
    public static class YKHata
    {
        /// <summary>
        /// Hata kayıtlarının yazıldığı dosya: komut verilmediğinde ya da veritabanına yazılamadığında.
        /// </summary>
        public static string LogDosyasi = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Hata.log");

        /// <summary>
        /// Hatayı kaydeder: bir komut verilirse onun bağlantısında p_HataKaydet ile veritabanına,
        /// verilmezse ya da yazılamazsa (bağlantıda açık bir işlem varken de) log dosyasına; işlem
        /// geri alınsa da kayıt kaybolmaz. Kendisi hiç hata fırlatmaz.
        /// </summary>
        public static void Kaydet(SqlCommand sorgu, string tarih, string form, string metot, string versiyon, string mesaj, string detay)
        {
            try
            {
                if (sorgu?.Connection != null && sorgu.Connection.State == ConnectionState.Open)
                {
                    using (var komut = new SqlCommand("p_HataKaydet", sorgu.Connection) { CommandType = CommandType.StoredProcedure })
                    {
                        komut.Parameters.AddWithValue("@Tarih", tarih);
                        komut.Parameters.AddWithValue("@Form", form);
                        komut.Parameters.AddWithValue("@Metot", metot);
                        komut.Parameters.AddWithValue("@Versiyon", versiyon);
                        komut.Parameters.AddWithValue("@Mesaj", mesaj);
                        komut.Parameters.AddWithValue("@Detay", detay);
                        komut.ExecuteNonQuery();
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
            try
            {
                File.AppendAllText(LogDosyasi, string.Join(" | ", tarih, form, metot, versiyon, mesaj) + Environment.NewLine + detay + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
