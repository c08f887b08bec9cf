using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace GalroNia
{
    /// <summary>
    /// The columns shared by the vendor MOSFETs (PrideDor) and the user MOSFETs (LTCustDataBase),
    /// so the library window can read either row the same way.
    /// </summary>
    public interface IMOSFETPart
    {
        string Vendor { get; }
        string PartName { get; }
        string Package { get; }
        string Type { get; }
        string UserNote { get; }
        double? Vdss { get; }
        double? Rdson { get; }
        double? Rdson1 { get; }
        double? Rdson2 { get; }
        double? Vgs1 { get; }
        double? Vgs2 { get; }
        double? Qg { get; }
        double? Qg2 { get; }
        double? Qgs { get; }
        double? Qgd { get; }
        double? Coss { get; }
        double? Vmiller { get; }
        double? Vth { get; }
        double? Rg { get; }
        double? Vdiode { get; }
        double? Length { get; }
        double? Width { get; }
        double? Height { get; }
        double? ThetaJX { get; }
        bool? AECQ200Qualified { get; }
        double? FootprintArea { get; set; }
    }

    /// <summary>
    /// The columns of a vendor MOSFET (entity set PrideDor.MOSFETs) beyond its key PartName,
    /// which MOSFET.cs declares with the entity type.
    /// </summary>
    public partial class MOSFET : IMOSFETPart
    {
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public string Vendor { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public string Package { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public string Type { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public string UserNote { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Vdss { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Rdson { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Rdson1 { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Rdson2 { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Vgs1 { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Vgs2 { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Qg { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Qg2 { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Qgs { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Qgd { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Coss { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Vmiller { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Vth { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Rg { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Vdiode { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Length { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Width { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Height { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? ThetaJX { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public bool? AECQ200Qualified { get; set; }

        /// <summary>Length times width, filled by the library window (not a column).</summary>
        public double? FootprintArea { get; set; }
    }

    /// <summary>
    /// A MOSFET the user added (table CustMOSFETs of UserLibraries\LTCustDataBase.sdf).
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable()]
    [EdmEntityType(NamespaceName = "LTCustDataBaseModel", Name = "CustMOSFET")]
    public partial class CustMOSFET : EntityObject, IMOSFETPart
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)] [DataMember] public string PartName { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public string Vendor { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public string Package { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public string Type { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public string UserNote { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Vdss { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Rdson { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Rdson1 { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Rdson2 { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Vgs1 { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Vgs2 { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Qg { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Qg2 { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Qgs { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Qgd { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Coss { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Vmiller { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Vth { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Rg { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Vdiode { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Length { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Width { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? Height { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public double? ThetaJX { get; set; }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)] [DataMember] public bool? AECQ200Qualified { get; set; }

        /// <summary>Length times width, filled by the library window (not a column).</summary>
        public double? FootprintArea { get; set; }
    }

    /// <summary>
    /// The user MOSFET set of the user parts context.
    /// </summary>
    public partial class LTCustDataBaseEntities
    {
        public ObjectSet<CustMOSFET> CustMOSFETs
        {
            get
            {
                if ((_CustMOSFETs == null))
                {
                    _CustMOSFETs = base.CreateObjectSet<CustMOSFET>("CustMOSFETs");
                }
                return _CustMOSFETs;
            }
        }
        private ObjectSet<CustMOSFET> _CustMOSFETs;
    }
}
