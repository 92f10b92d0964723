/// <summary>
/// Static values shared by scripts and tests for the whole process.
/// </summary>
public static class GlobalsData
{
    public static int PlayerCash;
    public static int Ticketleft;
    public static int SaveSlot;
    public static bool AllCarsUnlocked;
    public static bool shadows;
}
