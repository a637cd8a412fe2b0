/*
 * Exception type for failures while loading subjects, with the standard constructors, including
 * the protected one used for deserialization.
 */
using System;

namespace PrijemMaterialu
{
    [Serializable]
    public class PredmetyLoadException :ApplicationException 
    {
        public PredmetyLoadException() { }
        public PredmetyLoadException(String message) : base(message) { }
        public PredmetyLoadException(String message, Exception inner) : base(message, inner) { }
        protected PredmetyLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
