using System;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace iPosLib.GUS
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParametryWyszukiwania", Namespace="http://CIS/BIR/PUBL/2014/07/DataContract")]
    public class ParametryWyszukiwania : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KrsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KrsyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NipField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NipyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RegonField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Regony14znField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Regony9znField;


        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Krs
        {
            get
            {
                return this.KrsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KrsField, value) != true))
                {
                    this.KrsField = value;
                    this.RaisePropertyChanged("Krs");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Krsy
        {
            get
            {
                return this.KrsyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KrsyField, value) != true))
                {
                    this.KrsyField = value;
                    this.RaisePropertyChanged("Krsy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Nip
        {
            get
            {
                return this.NipField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NipField, value) != true))
                {
                    this.NipField = value;
                    this.RaisePropertyChanged("Nip");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Nipy
        {
            get
            {
                return this.NipyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NipyField, value) != true))
                {
                    this.NipyField = value;
                    this.RaisePropertyChanged("Nipy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Regon
        {
            get
            {
                return this.RegonField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RegonField, value) != true))
                {
                    this.RegonField = value;
                    this.RaisePropertyChanged("Regon");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Regony14zn
        {
            get
            {
                return this.Regony14znField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Regony14znField, value) != true))
                {
                    this.Regony14znField = value;
                    this.RaisePropertyChanged("Regony14zn");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Regony9zn
        {
            get
            {
                return this.Regony9znField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Regony9znField, value) != true))
                {
                    this.Regony9znField = value;
                    this.RaisePropertyChanged("Regony9zn");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
