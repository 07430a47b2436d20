/*
 * Turns a zero-based page index into a 1-based inclusive item range: page 2 with 10 per page gives
 * items 21 to 30, and null counts as page 0.
 */
namespace Ixdenix.ObvoLia.Clients.Android
{
    public class Pager : IPager
    {
        public int GetStartFrom(int? index, int productPerPage)
        {
            return GetPageNumber(index) * productPerPage + 1;
        }

        public int GetEndIndex(int? index, int productPerPage)
        {
            return GetPageNumber(index) * productPerPage + productPerPage;
        }

        private int GetPageNumber(int? page)
        {
            if (page.HasValue) { return page.Value; }
            else { return 0; }
        }
    }
}
