/*
 * String-keyed store: typed reads falling back to a default, writes, removal, checks and logout
 * clearing.
 */
namespace LORVINOR.Core;

public interface IKVPStoreService
{
    T GetValue<T>(string key, T defaultValue = default);
    void SetValue(string key, object value);
    void RemoveValue(string key);
    bool Contains(string key);
    void ClearOnLogout();
}
