namespace DorvaRen.Common.Localization
{
    // The common library's localization namespace; the core imports it but takes no type from it.
}
