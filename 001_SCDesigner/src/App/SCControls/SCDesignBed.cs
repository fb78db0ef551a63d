using System;
using System.Runtime.Serialization;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.SCControls
{
    /// <summary>
    /// Design bed: a fixed area of a page that the page design reserves. It is drawn as a grey
    /// field, has no template, no commands and cannot be copied, cut or deleted.
    /// </summary>
    [Serializable]
    public class SCDesignBed : SCObject
    {
        public SCDesignBed(ControlPropertiesDesignbed props)
        {
            this.props = props;
        }

        protected SCDesignBed(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
