using BrideBex.Enums;

namespace BrideBex.Entities
{
    /// <summary>
    /// The signed-in user's e-Dönüşüm settings, loaded at start and replaced when Ayarlar saves.
    /// </summary>
    public static class UserInformation
    {
        public static Entegrator Entegrator { get; set; }
        public static string FirmaKodu { get; set; } = "";
        public static string ApiUserName { get; set; } = "";
        public static string ApiPassword { get; set; } = "";
        public static string PortalUserName { get; set; } = "";
        public static string PortalPassword { get; set; } = "";
        public static string EFaturaSeri { get; set; } = "";
        public static string EArsivSeri { get; set; } = "";
        public static string EIrsaliyeSeri { get; set; } = "";
    }
}
