/*
 * Declares the identity every diagram element shares (a numeric ID, a general category and a finer
 * subtype) and the editor's interaction modes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace PellaRen
{
    public interface BaseUIElement
    {
        int ID { get; set; }
        GeneralType Type { get; set; }
        SubType SubType { get; set; }
    }

    public enum GeneralType
    {
        BasePart, Wire, Symbol
    }

    public enum SubType
    {
        Power, Converter, LDO, Resistor, Capacitor, Load, Net, Wire, Rectangle, Line, Label, SummaryReport
    }

    /// <summary>
    /// Modes group general actions, moving, wiring and resizing, part creation, and symbol drawing.
    /// </summary>
    public enum Mode
    {
        Select, Delete, Screenshot, Paste,
        Move, Wire, ResizePart,
        CreatePower, CreateSingle, CreateDual, CreateLDO, CreateResistor, CreateCapacitor, CreateLoad, CreateNet,
        SymbolRectangle, SymbolLine, SymbolText
    }
}
