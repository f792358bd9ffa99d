/// <summary>
/// Byte values stored with blocks to encode their orientation and state. Bed and door facings fit
/// in the low two bits, while BedEmpty 4, BedHead 8, DoorOpen 4 and DoorTop 8 are separate higher
/// bits, so DoorFacingEast | DoorOpen | DoorTop gives 14. Furnace and ladder facings share the
/// values 2 to 5, torch positions run from 1 to 5, and the vine values 2, 4 and 8 are single bits
/// while South is 0.
/// </summary>
public static class BlocksDataValue
{
    public const byte BedEast = 3;
    public const byte BedEmpty = 4;
    public const byte BedHead = 8;
    public const byte BedNorth = 2;
    public const byte BedSouth = 0;
    public const byte BedWest = 1;    

    public const byte DoorFacingWest = 0;
    public const byte DoorFacingNorth = 1;
    public const byte DoorFacingEast = 2;
    public const byte DoorFacingSouth = 3;
    public const byte DoorOpen = 4;
    public const byte DoorTop = 8;

    public const byte FurnaceNorth = 2;
    public const byte FurnaceSouth = 3;
    public const byte FurnaceWest = 4;
    public const byte FurnaceEast = 5;

    public const byte LadderWest = 4;
    public const byte LadderSouth = 3;
    public const byte LadderNorth = 2;
    public const byte LadderEast = 5;

    public const byte TorchOnEastSide = 1;
    public const byte TorchOnWestSide = 2;
    public const byte TorchOnSouthSide = 3;
    public const byte TorchOnNorthSide = 4;
    public const byte TorchOnFloor = 5;

    public const byte VinesSouth = 0;
    public const byte VinesWest = 2;
    public const byte VinesNorth = 4;
    public const byte VinesEast = 8;
}
