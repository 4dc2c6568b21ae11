/*
 * Declares an empty public class with no members in the helpers namespace.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using System.Linq.Expressions;

namespace QuanoTec.WebStart.Helpers
{
    public class Class1
    {
    }
}
