// Does the host program's part: one unit around the player for each name on the command line, then
// the product is loaded, started until its window closes, and unloaded.
using System;
using robotManager.Products;
using wManager.Wow.ObjectManager;

public static class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        foreach (string name in args)
        {
            ObjectManager.Units.Add(new WoWUnit(name));
        }

        global::Main product = new global::Main();
        Products.LoadProduct(product);
        product.Initialize();
        product.Start();
        product.Dispose();
    }
}
