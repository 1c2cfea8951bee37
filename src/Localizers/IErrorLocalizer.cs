/*
 * Turns a Models Error into a display message string.
 */
using Models;

namespace Localizers
{
    public interface IErrorLocalizer
    {
        string Message(Error error);
    }
}
