namespace PrijemMaterialu.brasanex {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="http://tempuri.org/")]
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetCurentSemestrOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPredmetyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMaterialyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSdeleniOperationCompleted;
        
        /// <remarks/>
        public Service() {
            this.Url = global::PrijemMaterialu.Properties.Settings.Default.PrijemMaterialu_brasanex_Service;
        }
        
        /// <remarks/>
        public event GetCurentSemestrCompletedEventHandler GetCurentSemestrCompleted;
        
        /// <remarks/>
        public event GetPredmetyCompletedEventHandler GetPredmetyCompleted;
        
        /// <remarks/>
        public event GetMaterialyCompletedEventHandler GetMaterialyCompleted;
        
        /// <remarks/>
        public event GetSdeleniCompletedEventHandler GetSdeleniCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCurentSemestr", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCurentSemestr() {
            object[] results = this.Invoke("GetCurentSemestr", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetCurentSemestrAsync() {
            if ((this.GetCurentSemestrOperationCompleted == null)) {
                this.GetCurentSemestrOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCurentSemestrOperationCompleted);
            }
            this.InvokeAsync("GetCurentSemestr", new object[0], this.GetCurentSemestrOperationCompleted, null);
        }
        
        private void OnGetCurentSemestrOperationCompleted(object arg) {
            if ((this.GetCurentSemestrCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCurentSemestrCompleted(this, new GetCurentSemestrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPredmety", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetPredmety(string semestr) {
            object[] results = this.Invoke("GetPredmety", new object[] {
                        semestr});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetPredmetyAsync(string semestr) {
            if ((this.GetPredmetyOperationCompleted == null)) {
                this.GetPredmetyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPredmetyOperationCompleted);
            }
            this.InvokeAsync("GetPredmety", new object[] {
                        semestr}, this.GetPredmetyOperationCompleted, null);
        }
        
        private void OnGetPredmetyOperationCompleted(object arg) {
            if ((this.GetPredmetyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPredmetyCompleted(this, new GetPredmetyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMaterialy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetMaterialy(string semestr) {
            object[] results = this.Invoke("GetMaterialy", new object[] {
                        semestr});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetMaterialyAsync(string semestr) {
            if ((this.GetMaterialyOperationCompleted == null)) {
                this.GetMaterialyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMaterialyOperationCompleted);
            }
            this.InvokeAsync("GetMaterialy", new object[] {
                        semestr}, this.GetMaterialyOperationCompleted, null);
        }
        
        private void OnGetMaterialyOperationCompleted(object arg) {
            if ((this.GetMaterialyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMaterialyCompleted(this, new GetMaterialyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSdeleni", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetSdeleni() {
            object[] results = this.Invoke("GetSdeleni", new object[0]);
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetSdeleniAsync() {
            if ((this.GetSdeleniOperationCompleted == null)) {
                this.GetSdeleniOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSdeleniOperationCompleted);
            }
            this.InvokeAsync("GetSdeleni", new object[0], this.GetSdeleniOperationCompleted, null);
        }
        
        private void OnGetSdeleniOperationCompleted(object arg) {
            if ((this.GetSdeleniCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSdeleniCompleted(this, new GetSdeleniCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
