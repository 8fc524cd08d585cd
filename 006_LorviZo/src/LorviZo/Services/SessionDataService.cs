/*
 * Holds the client's in-memory session state: namespaces, roles, bill templates, bearer, user,
 * profile, organisation, subscription, selected namespace, language and credit data. DeviceLite is
 * the only member backed by local storage under "ClientDeviceLite". A read returns the in-memory
 * copy first and the stored one otherwise. A write updates memory, notifies OnDeviceLiteSet
 * subscribers for non-null values and then persists.
 */
using System.Collections.Concurrent;
using PelvaVo.Models;
using PelvaVo.Services;

namespace LorviZo.Services;

public class SessionDataService
{
    private readonly ICtLocalStorageService _localStorage;
    private ClientDeviceLite? _deviceLite;

    public SessionDataService(ICtLocalStorageService localStorage)
    {
        _localStorage = localStorage;
    }

    public List<Namespace> Namespaces { get; set; } = new();
    public List<NamespaceRole> NamespaceRoles { get; set; } = new();
    public List<BillTemplate> BillTemplates { get; set; } = new();
    public ConcurrentDictionary<Guid, BillTemplate> DefaultTemplates { get; } = new();
    public Bearer? Bearer { get; set; }
    public User? User { get; set; }
    public UserProfile? Profile { get; set; }
    public MetaOrg? Org { get; set; }
    public OrgSubscription? OrgSubscription { get; set; }
    public Namespace? SelectedNamespace { get; set; }
    public ClientLanguage Language { get; set; }
    public ClientCreditData? CreditData { get; set; }

    public ClientDeviceLite? DeviceLite
    {
        get
        {
            if (_deviceLite is not null)
                return _deviceLite;

            // A stored value is returned but not kept in _deviceLite, so each read repeats the
            // storage lookup until the setter runs.
            if (_localStorage.TryGet("ClientDeviceLite", out ClientDeviceLite? lite)) return lite;

            return null;
        }

        set
        {
            _deviceLite = value;
            // Subscribers get only non-null values, with a null sender; null is still passed to
            // storage.
            if (value is not null) OnDeviceLiteSet.Invoke(null, value);
            _localStorage.Set("ClientDeviceLite", value);
        }
    }

    /// <summary>
    /// The empty default delegate keeps Invoke from hitting a null event when nobody has
    /// subscribed.
    /// </summary>
    public event EventHandler<ClientDeviceLite> OnDeviceLiteSet = delegate { };

    public ClientDeviceLite? GetDevice()
    {
        return DeviceLite;
    }
}
