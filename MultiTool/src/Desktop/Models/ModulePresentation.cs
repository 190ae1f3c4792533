/*
 * Turns a module's setting fields into titled sections and builds its numbered preparation steps.
 * Groups drops fields shown elsewhere, then sorts the rest into sections whose names Group may
 * override per module. GroupIcon and GroupDescription map section names to display values, with a
 * default for unknown names. HasGuide and Preparation recognise the same six module keys, so a
 * module with a guide gets a fixed three-step list instead of steps parsed from its instruction
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MultiTool.Desktop.Models;

public static class ModulePresentation
{
    /// <summary>
    /// Feature fields, fields in one excluded group and, for craft modules, one specific key are
    /// removed before grouping. GroupBy keeps sections in the order their first field appears, and
    /// fields keep their original order inside each section.
    /// </summary>
    public static List<FieldGroup> Groups(ModuleInfo module) =>
        module.Fields
            .Where(f => !IsFeatureField(f) && f.Group != ga.ii.fO() && (!module.IsCraft || f.Key != ga.ii.Ez()))
            .GroupBy(f => Group(module.Key, f))
            .Select(g => new FieldGroup(g.Key, g.ToList()))
            .ToList();

    /// <summary>
    /// Fields in any of these four groups never reach the sections built by Groups.
    /// </summary>
    public static bool IsFeatureField(SettingField field) =>
        field.Group == ga.ii.Br()
        || field.Group == ga.ii.BS()
        || field.Group == ga.ii.Bs()
        || field.Group == ga.ii.BT();

    /// <summary>
    /// Only the listed module keys override the field's own Group; any other module keeps f.Group
    /// unchanged.
    /// </summary>
    private static string Group(string module, SettingField f)
    {
        if (module == ga.ii.Bt())
        {
            // Two pairs of keys and one single key each get their own section, and every other
            // field of this module shares a fourth.
            if (f.Key == ga.ii.BY() || f.Key == ga.ii.By())
                return ga.ii.ba();
            if (f.Key == ga.ii.BZ() || f.Key == ga.ii.Bz())
                return ga.ii.bB();
            if (f.Key == ga.ii.bA())
                return ga.ii.bb();
            return ga.ii.bC();
        }
        // For these two modules, toggles and non-toggles go to separate sections.
        if (module == ga.ii.Bu() || module == ga.ii.BV())
            return f.IsToggle ? ga.ii.bD() : ga.ii.bc();
        if (module == ga.ii.BU() || module == ga.ii.Bv() || module == ga.ii.BW() || module == ga.ii.Bw())
            return ga.ii.bc();
        if (module == ga.ii.aI())
            return f.Key == ga.ii.bd() ? ga.ii.be() : ga.ii.bE();
        if (module == ga.ii.Bx())
            return ga.ii.bF();
        if (module == ga.ii.BX())
            return ga.ii.bf();
        return f.Group;
    }

    public static string GroupIcon(string name)
    {
        // Several section names share an icon, and any unlisted name gets the final default.
        if (name == ga.ii.bG() || name == ga.ii.bf()) return ga.ii.bh();
        if (name == ga.ii.bg()) return ga.ii.bI();
        if (name == ga.ii.bH() || name == ga.ii.ba()) return ga.ii.bi();
        if (name == ga.ii.bC() || name == ga.ii.bF()) return ga.ii.bJ();
        if (name == ga.ii.bD() || name == ga.ii.bB()) return ga.ii.bj();
        if (name == ga.ii.bc()) return ga.ii.bK();
        if (name == ga.ii.bE()) return ga.ii.bk();
        if (name == ga.ii.be()) return ga.ii.bL();
        if (name == ga.ii.bb()) return ga.ii.bl();
        return ga.ii.bM();
    }

    public static string GroupDescription(string name)
    {
        if (name == ga.ii.bG()) return ga.ii.bm();
        if (name == ga.ii.bg()) return ga.ii.bN();
        if (name == ga.ii.bH()) return ga.ii.bn();
        // Two section names share one description.
        if (name == ga.ii.bC() || name == ga.ii.bF()) return ga.ii.bO();
        if (name == ga.ii.bD()) return ga.ii.bo();
        if (name == ga.ii.bc()) return ga.ii.bP();
        if (name == ga.ii.bE()) return ga.ii.bp();
        if (name == ga.ii.be()) return ga.ii.bQ();
        if (name == ga.ii.ba()) return ga.ii.bq();
        if (name == ga.ii.bB()) return ga.ii.bR();
        if (name == ga.ii.bb()) return ga.ii.br();
        if (name == ga.ii.bf()) return ga.ii.bS();
        return ga.ii.bs();
    }

    /// <summary>
    /// These are exactly the six keys that have a fixed step list in Preparation.
    /// </summary>
    public static bool HasGuide(string key) =>
        key == ga.ii.bT()
        || key == ga.ii.bt()
        || key == ga.ii.bU()
        || key == ga.ii.bu()
        || key == ga.ii.bV()
        || key == ga.ii.bv();

    public static IReadOnlyList<PreparationStep> Preparation(ModuleInfo module)
    {
        var key = module.Key;
        (string, string)[] numbered;
        // In each tuple, Item1 becomes the step's third constructor argument and Item2 its second.
        // Three lists begin with the same tuple.
        if (key == ga.ii.bT())
            numbered = new[]
            {
                (ga.ii.bW(), ga.ii.bw()),
                (ga.ii.bX(), ga.ii.bx()),
                (ga.ii.bY(), ga.ii.by()),
            };
        else if (key == ga.ii.bt())
            numbered = new[]
            {
                (ga.ii.bZ(), ga.ii.bz()),
                (ga.ii.CA(), ga.ii.Ca()),
                (ga.ii.CB(), ga.ii.Cb()),
            };
        else if (key == ga.ii.bU())
            numbered = new[]
            {
                (ga.ii.bW(), ga.ii.bw()),
                (ga.ii.CC(), ga.ii.Cc()),
                (ga.ii.CD(), ga.ii.Cd()),
            };
        else if (key == ga.ii.bu())
            numbered = new[]
            {
                (ga.ii.CE(), ga.ii.Ce()),
                (ga.ii.CF(), ga.ii.Cf()),
                (ga.ii.CG(), ga.ii.Cg()),
            };
        else if (key == ga.ii.bV())
            numbered = new[]
            {
                (ga.ii.bW(), ga.ii.bw()),
                (ga.ii.CH(), ga.ii.Ch()),
                (ga.ii.CI(), ga.ii.Ci()),
            };
        else if (key == ga.ii.bv())
            numbered = new[]
            {
                (ga.ii.bW(), ga.ii.CJ()),
                (ga.ii.Cj(), ga.ii.CK()),
                (ga.ii.Ck(), ga.ii.CL()),
            };
        else
            numbered = Array.Empty<(string, string)>();

        // Without a fixed list, module.Instruction is split and empty pieces are dropped. Each
        // piece loses trailing periods and gets a fixed ending. Numbering starts at 1, so three
        // pieces give steps numbered 1, 2 and 3 before formatting. An instruction with no pieces
        // gives an empty list.
        if (numbered.Length == 0)
            return module.Instruction
                .Split(ga.ii.Cl(), StringSplitOptions.RemoveEmptyEntries)
                .Select((s, n) => new PreparationStep((n + 1).ToString(ga.ii.fN()), s.TrimEnd('.') + ga.ii.fn(), ga.ii.z()))
                .ToArray();
        // Fixed lists use the same 1-based numbering as the parsed path.
        return numbered.Select((s, n) => new PreparationStep((n + 1).ToString(ga.ii.fN()), s.Item2, s.Item1)).ToArray();
    }
}
