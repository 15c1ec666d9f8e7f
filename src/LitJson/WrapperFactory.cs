/*
 * Parameterless factory delegate that returns an IJsonWrapper instance to fill.
 */
namespace LitJson
{
    public delegate IJsonWrapper WrapperFactory ();
}//namespace
