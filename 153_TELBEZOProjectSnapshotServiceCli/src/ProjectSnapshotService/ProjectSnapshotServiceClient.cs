namespace TELBEZO.ProjectSnapshotServiceClient.ProjectSnapshotService {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveProjectDataMethodResults", Namespace="http://schemas.datacontract.org/2004/07/TELBEZO.ProjectSnapshotWCFService")]
    [System.SerializableAttribute()]
    public class SaveProjectDataMethodResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EventLogXMLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime SaveDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] SnapshotNamesField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EventLogXML {
            get {
                return this.EventLogXMLField;
            }
            set {
                if ((object.ReferenceEquals(this.EventLogXMLField, value) != true)) {
                    this.EventLogXMLField = value;
                    this.RaisePropertyChanged("EventLogXML");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SaveDateTime {
            get {
                return this.SaveDateTimeField;
            }
            set {
                if ((this.SaveDateTimeField.Equals(value) != true)) {
                    this.SaveDateTimeField = value;
                    this.RaisePropertyChanged("SaveDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] SnapshotNames {
            get {
                return this.SnapshotNamesField;
            }
            set {
                if ((object.ReferenceEquals(this.SnapshotNamesField, value) != true)) {
                    this.SnapshotNamesField = value;
                    this.RaisePropertyChanged("SnapshotNames");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler prevHandler;
                do {
                    prevHandler = handler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(prevHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, newHandler, prevHandler);
                }
                while ((object.ReferenceEquals(handler, prevHandler) == false));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler prevHandler;
                do {
                    prevHandler = handler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(prevHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, newHandler, prevHandler);
                }
                while ((object.ReferenceEquals(handler, prevHandler) == false));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace TELBEZO.ProjectSnapshotServiceClient.ProjectSnapshotService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ProjectSnapshotServiceClient : System.ServiceModel.ClientBase<IProjectSnapshotService>, IProjectSnapshotService {
        public ProjectSnapshotServiceClient() {
        }
        
        public ProjectSnapshotServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ProjectSnapshotServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProjectSnapshotServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProjectSnapshotServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int GetServiceVersion() {
            return base.Channel.GetServiceVersion();
        }
        
        public System.Threading.Tasks.Task<int> GetServiceVersionAsync() {
            return base.Channel.GetServiceVersionAsync();
        }
        
        public VoidMethodResults ValidateDatabaseConnection() {
            return base.Channel.ValidateDatabaseConnection();
        }
        
        public System.Threading.Tasks.Task<VoidMethodResults> ValidateDatabaseConnectionAsync() {
            return base.Channel.ValidateDatabaseConnectionAsync();
        }
        
        public GetServiceSettingsMethodResults GetServiceSettings() {
            return base.Channel.GetServiceSettings();
        }
        
        public System.Threading.Tasks.Task<GetServiceSettingsMethodResults> GetServiceSettingsAsync() {
            return base.Channel.GetServiceSettingsAsync();
        }
        
        public VoidMethodResults SaveServiceSettings(ProjectSnapshotServiceSettings serviceSettings) {
            return base.Channel.SaveServiceSettings(serviceSettings);
        }
        
        public System.Threading.Tasks.Task<VoidMethodResults> SaveServiceSettingsAsync(ProjectSnapshotServiceSettings serviceSettings) {
            return base.Channel.SaveServiceSettingsAsync(serviceSettings);
        }
        
        public SaveProjectDataMethodResults SaveProjectDataToMSSQLServer(string authorizationKey, SaveProjectDataParameters parameters) {
            return base.Channel.SaveProjectDataToMSSQLServer(authorizationKey, parameters);
        }
        
        public System.Threading.Tasks.Task<SaveProjectDataMethodResults> SaveProjectDataToMSSQLServerAsync(string authorizationKey, SaveProjectDataParameters parameters) {
            // Mono's WCF client can't read the reply of a Task-returning operation: the synchronous operation runs on a task.
            return System.Threading.Tasks.Task.Run(() => base.Channel.SaveProjectDataToMSSQLServer(authorizationKey, parameters));
        }
    }
}
