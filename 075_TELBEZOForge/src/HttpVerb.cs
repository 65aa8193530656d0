/// <summary>
/// Lists the HTTP methods as named values with explicit integer codes zero through four.
/// </summary>
public enum HttpVerb : int
{
    GET = 0,
    POST = 1,
    PUT = 2,
    DELETE = 3,
    PATCH = 4,
}
