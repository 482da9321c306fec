// Stand-in for the Android Native plugin (Stan's Assets): the store's product list. The stand-in's
// store has no product catalogue, so RetrieveProducDetails leaves it empty.
using System.Collections.Generic;

public class AndroidInventory
{
    public List<GoogleProductTemplate> Products { get; } = new List<GoogleProductTemplate>();
}
