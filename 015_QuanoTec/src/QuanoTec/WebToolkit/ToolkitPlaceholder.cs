/*
 * Declares an empty public class that holds no state or behaviour.
 */
namespace QuanoTec.WebToolkit
{
    public class ToolkitPlaceholder { 
    }
}
