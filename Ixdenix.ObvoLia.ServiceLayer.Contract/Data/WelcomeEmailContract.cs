/*
 * Empty class with no members or attributes, so an instance carries no data.
 */
namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    public class WelcomeEmailContract
    {
    }
}
