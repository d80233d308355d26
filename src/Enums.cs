namespace IxneRio
{
    // Drawing object types, as numbered in the drawing files (SaveDrawing / LoadDrawing) and the
    // draw toolbar.
    public enum enumObjectType { Text = 1, Rectangle = 2, Circle = 3, Arc = 4, SolidLine = 5, Gears = 6, Slot = 7, RoundedCornerRectangle = 7, Triangle = 9, Gear = 10, Selector = 15 }
    public enum enumSelectedMode { Off = 0, On = 1 }
    public enum enumSelectMode { Off = 0, On = 1 }
    public enum enumAreX2AndY2FixedWidthHeights { No = 0, Yes = 1 }
    // Button picture slots used by DrawButton / DrawBackground.
    public enum Claimnumber { Auto_Level_Z_Height_Map = 11, Capture_AutoLevel = 14, Auto_Level_On_Off = 15 }
    // DrawButton colour index.
    public enum Colors { olive = 7 }
}
