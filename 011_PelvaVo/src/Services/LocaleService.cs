/*
 * Tracks the client language and keeps the locale repository's InstanceLanguage in step with it.
 * The constructor builds the repository first, then sets English through the setter.
 */
namespace PelvaVo.Services;

using PelvaVo.Types;
using PelvaVo.ResourceRepositories;

public class LocaleService
{
    public EntityLocales Repo { get;}
    private ClientLanguage _currentLanguage;

    public LocaleService()
    {
        Repo = new EntityLocales(this);
        
        CurrentLanguage = ClientLanguage.English;
    }

    public ClientLanguage CurrentLanguage
    {
        get => _currentLanguage;
        set
        {
            _currentLanguage = value; 
            // An undefined enum value has no name and is stored as "?".
            Repo.InstanceLanguage = Enum.GetName(value) ?? "?";
        }
    }
}
