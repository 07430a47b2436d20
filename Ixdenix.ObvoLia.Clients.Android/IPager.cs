/*
 * Contract that converts an optional page index and page size into start and end indexes.
 */
namespace Ixdenix.ObvoLia.Clients.Android
{  
    public interface IPager
    {
        int GetStartFrom(int? index, int productPerPage);
        int GetEndIndex(int? index, int productPerPage);
    }
}
