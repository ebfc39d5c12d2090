/*
 * Two-member enum whose underlying int values are the character codes of 'G' and 'C'.
 */
namespace BRIRODOR.Genel
{
    public enum GirisCikis
    {
        Giris = 'G', Cikis = 'C'
    }
}
