namespace BrideBex.EDMService
{
    /// <summary>
    /// The EDM service's answer to a loaded invoice; Ayarlar's designer binds a BindingSource to
    /// this type.
    /// </summary>
    public class LoadInvoiceModelResponse
    {
    }
}
