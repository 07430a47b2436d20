/*
 * Describes a preference schema and the values recorded against it. A schema response is a list of
 * sets, each set holds a list of preferences, and each preference holds a list of available values
 * with an optional Guid and display text. Recorded values use PreferenceOwnerValueContract, which
 * holds a preference id, an optional value id and a text. The same contract is reused for values
 * keyed by organization and by product organization, so both kinds share one wire shape.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.Ccl.Contract;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    #region PreferenceGet

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PreferenceAvailableValueContract
    {
        /// <summary>
        /// Value is nullable, so an entry can carry Text with no Guid.
        /// </summary>
        [DataMember()]
        public Guid? Value { get; set; }

        [DataMember()]
        public string Text { get; set; }
    }


    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PreferenceContract
    {
        /// <summary>
        /// A non-nullable Guid; if omitted it arrives as Guid.Empty.
        /// </summary>
        [DataMember()]
        public Guid PreferenceId { get; set; }

        [DataMember()]
        public string PreferenceName { get; set; }

        /// <summary>
        /// A raw int rather than a typed enumeration, so any integer deserializes without a range
        /// check.
        /// </summary>
        [DataMember()]
        public int PreferenceTypeId { get; set; }

        [DataMember()]
        public List<PreferenceAvailableValueContract> AvailableValues { get; set; }
    }


    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PreferenceSetContract
    {
        [DataMember()]
        public Guid SetId { get; set; }

        [DataMember()]
        public string SetName { get; set; }

        [DataMember()]
        public string SetDesc { get; set; }

        [DataMember()]
        public List<PreferenceContract> Preferences { get; set; }
    }



    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PreferenceSchemaGetRequest
    {
        [DataMember()]
        public Guid? OrganizationId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PreferenceSchemaGetResponse
    {
        [DataMember()]
        public List<PreferenceSetContract> Result { get; set; }
    }
    #endregion

    #region PreferenceOwnerValue

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PreferenceOwnerValueContract
    {
        [DataMember()]
        public Guid PreferenceId { get; set; }

        /// <summary>
        /// PreferenceValueId is nullable while PreferenceId is not, so every entry names a
        /// preference but may leave the value id null next to PreferenceValueText.
        /// </summary>
        [DataMember()]
        public Guid? PreferenceValueId { get; set; }

        [DataMember()]
        public string PreferenceValueText { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PreferenceOwnerValueGetRequest
    {
        [DataMember()]
        public Guid? OrganizationId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PreferenceOwnerValueGetResponse
    {
        [DataMember()]
        public List<PreferenceOwnerValueContract> Result { get; set; }
    }


    /// <summary>
    /// Unlike the get request above it, the owner save request carries no OrganizationId, while the
    /// product organization save request below sends its ProductOrganizationId beside Values.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PreferenceOwnerValueSaveRequest
    {
        [DataMember()]
        public List<PreferenceOwnerValueContract> Values { get; set; }
    }
    #endregion

    #region ProductOrganization PreferenceValues

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PreferenceProductOrganizationValueGetRequest
    {
        [DataMember()]
        public Guid? ProductOrganizationId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PreferenceProductOrganizationValueGetResponse
    {
        /// <summary>
        /// Reuses PreferenceOwnerValueContract, so product organization values and owner values
        /// deserialize into the same type.
        /// </summary>
        [DataMember()]
        public List<PreferenceOwnerValueContract> Result { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PreferenceProductOrganizationValueSaveRequest
    {
        [DataMember()]
        public Guid? ProductOrganizationId { get; set; }

        [DataMember()]
        public List<PreferenceOwnerValueContract> Values { get; set; }
    }
    #endregion

}
