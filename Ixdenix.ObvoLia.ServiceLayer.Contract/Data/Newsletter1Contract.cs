/*
 * Plain holder for a single Email string, with no serialization attributes.
 */
namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    public class Newsletter1Contract
    {
        public string Email { get; set; }
    }
}
