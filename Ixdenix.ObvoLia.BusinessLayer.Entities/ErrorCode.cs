/*
 * String constants that identify error conditions in three groups: Client, Internal and UserInput.
 * Each value is the text of its own constant name. Because they are const, the literals are
 * inlined into referencing assemblies at build time, so changing a value needs those assemblies
 * rebuilt. ErrorDesc declares a constant of the same name holding the message for most of these
 * codes.
 */
using System;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    /// <summary>
    /// Only const members are declared, so the class is used purely for its static constants and
    /// never needs an instance.
    /// </summary>
    public class ErrorCode
    {
        /// <summary>
        /// Client codes run from Client0001 to Client0004 with no gaps, and ErrorDesc has a message
        /// for each of them.
        /// </summary>
        public const String Client0001 =                "Client0001";
        public const String Client0002 =                "Client0002";
        public const String Client0003 =                "Client0003";
        public const String Client0004 =                "Client0004";

        /// <summary>
        /// Internal0000x1 does not follow the four-digit pattern of the other codes, so any code
        /// that parses the numeric suffix must allow for it.
        /// </summary>
        public const String Internal0000x1 =            "Internal0000x1";
        public const String Internal0001 =              "Internal0001";
        public const String Internal0002 =              "Internal0002";
        public const String Internal0003 =              "Internal0003";
        public const String Internal0004 =              "Internal0004";
        public const String Internal0005 =              "Internal0005";
        public const String Internal0006 =              "Internal0006";
        public const String Internal0007 =              "Internal0007";

        public const String Internal0009 =              "Internal0009";
        public const String Internal0010 =              "Internal0010";
        public const String Internal0011 =              "Internal0011";
        public const String Internal0012 =              "Internal0012";
        public const String Internal0013 =              "Internal0013";
        public const String Internal0014 =              "Internal0014";
        public const String Internal0015 =              "Internal0015";
        public const String Internal0016 =              "Internal0016";
        public const String Internal0017 =              "Internal0017";
        public const String Internal0018 =              "Internal0018";
        public const String Internal0019 =              "Internal0019";

        /// <summary>
        /// UserInput numbers are not contiguous. Each value still matches its constant name
        /// exactly, so the name and the value can be used interchangeably.
        /// </summary>
        public const String UserInput0004 =             "UserInput0004";
        public const String UserInput0012 =             "UserInput0012";
        public const String UserInput0021 =             "UserInput0021";
        public const String UserInput0024 =             "UserInput0024";
        public const String UserInput0025 =             "UserInput0025";
        public const String UserInput0026 =             "UserInput0026";
        public const String UserInput0027 =             "UserInput0027";
        public const String UserInput0028 =             "UserInput0028";
        public const String UserInput0029 =             "UserInput0029";
        public const String UserInput0030 =             "UserInput0030";
        public const String UserInput0031 =             "UserInput0031";
        public const String UserInput0032 =             "UserInput0032";
        public const String UserInput0033 =             "UserInput0033";
        public const String UserInput0034 =             "UserInput0034";
        public const String UserInput0035 =             "UserInput0035";
        public const String UserInput0036 =             "UserInput0036";
        public const String UserInput0037 =             "UserInput0037";        
    }
}
