/*
 * Reads and writes configuration values as strings, by key.
 */
namespace SharpCrossSection.Services
{
    public interface IConfigService
    {
        string get(string key);
        void set(string key, string value);
    }
}
