using System.Runtime.Serialization;

namespace Ixdenix.Alert.BusinessLayer.Entities
{
    /// <summary>
    /// Alert
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class AlertData
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        /// <value>The context.</value>
        [DataMember]
        public string Context { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        [DataMember]
        public string Level { get; set; }

        /// <summary>
        /// Gets or sets the stack trace.
        /// </summary>
        /// <value>The stack trace.</value>
        [DataMember]
        public string StackTrace { get; set; }

        /// <summary>
        /// Gets or sets the machine.
        /// </summary>
        /// <value>The machine.</value>
        [DataMember]
        public string Machine { get; set; }
    }
}
