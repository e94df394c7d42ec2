/*
 * Declares an empty public class with no members.
 */
namespace iPosLib
{
    public class Class1
    {
    }
}
