/*
 * Defines a delegate type that builds a RazorViewBase from one object argument.
 */
namespace QuanoTec.StartViews
{
    internal delegate RazorViewBase ViewCreateDel(object content);
}
