namespace BrideBex.Enums
{
    /// <summary>
    /// The e-document lists of the Fatura screen: drafts from the database, the rest from the
    /// integrator.
    /// </summary>
    public enum FaturaTur
    {
        FaturaTaslak,
        GelenFatura,
        GelenArsiv,
        GelenIptaller,
        GidenFatura,
        GidenArsiv,
        GidenIptaller,
        İrsaliyeTaslak,
        GelenIrsaliye,
        GelenIrsaliyeArsiv,
        GidenIrsaliye,
        GidenIrsaliyeArsiv,
        GidenIrsaliyeIptaller
    }

    public enum Entegrator
    {
        EDM,
        DigitalPlanet
    }

    /// <summary>
    /// Counter kinds; the text form with "E" turned into "E-" (E-Fatura, E-Arşiv, E-İrsaliye) is
    /// the stored SayacTipi.
    /// </summary>
    public enum SayacTipi
    {
        Tumu,
        EFatura,
        EArşiv,
        Eİrsaliye
    }
}
