namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;

    [XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class SLIAType : AbstractResponseParametersType {
        public OutputGatewayParametersType OutputGatewayParameters;

        [XmlAttributeAttribute()]
        public string requestID;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class OutputGatewayParametersType : AbstractGatewayParametersType {
        public OutputMSIDSType OutputMSIDS;
    }

    [XmlIncludeAttribute(typeof(InputMSInformationTypeEx))]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class InputMSInformationType : AbstractMSInformationType {
    }

    [XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class InputMSInformationTypeEx : InputMSInformationType {
        [XmlAttributeAttribute()]
        public string vendor;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class OutputMSInformationType : AbstractMSInformationType {
        public PositionType Position;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class InputMSIDSType {
        public InputMSInformationType InputMSInformation;

        [XmlAttributeAttribute()]
        public sessionType session;

        [XmlIgnoreAttribute()]
        public bool sessionSpecified;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class OutputMSIDSType {
        public OutputMSInformationType OutputMSInformation;

        [XmlAttributeAttribute()]
        public sessionType session;

        [XmlIgnoreAttribute()]
        public bool sessionSpecified;
    }
}
