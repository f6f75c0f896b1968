namespace Data
{
    // The namespace ButtonManager and FormBean import; it holds nothing they call.
}
