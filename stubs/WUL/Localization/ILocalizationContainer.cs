// Stand-in for WUL.Localization.ILocalizationContainer: marks a form whose resources ML.LoadFormLangRes may apply.
namespace WUL.Localization
{
    public interface ILocalizationContainer
    {
    }
}
