using System;
using System.IO;
using System.Runtime.Serialization;

namespace Fenrevel.Registration
{
    /// <summary>
    /// This computer's registration (computer id and key from the licence server), kept in a file
    /// under the local application data, and the features the licence server granted in this run.
    /// The file holds no features: a plain file can be written by hand, and nothing here can tell
    /// the server's copy from another, so only the server's answer turns a feature on. Offline
    /// codes are checked by the server's key, which is not here, so every offline code is refused.
    /// </summary>
    public class FeatureService
    {
        [DataContract]
        private class Stored
        {
            [DataMember]
            public string ComputerID { get; set; }

            [DataMember]
            public string AuthKey { get; set; }

            public Features Features { get; set; }
        }

        private readonly string _path;
        private Stored _stored;

        public FeatureService()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Fenrevel", "RallaVel", "Registration.xml"))
        {
        }

        public FeatureService(string path)
        {
            _path = path;
            _stored = Load();
        }

        public bool IsAppRegistered => !string.IsNullOrEmpty(_stored.ComputerID) && !string.IsNullOrEmpty(_stored.AuthKey);

        public Features Features { get; private set; } = new Features();

        public void RefreshFeaturesFromStorage()
        {
            _stored = Load();
            Features = _stored.Features ?? new Features();
        }

        public void RefreshFeaturesFromServer(LicenseServer.FeatureWebRequestCallBacks actions)
        {
            var request = new FeatureRequestDTO { ComputerID = _stored.ComputerID, AuthKey = _stored.AuthKey, PCApp = RegistrationSettings.Instance.PCApp };
            LicenseServer.Post<LicenseServer.FeatureResponseDTO>(request, response =>
            {
                if (response.WasComputerDeleted)
                {
                    _stored = new Stored();
                }
                else
                {
                    _stored.Features = response.Features ?? new Features();
                }
                Features = _stored.Features ?? new Features();
                Save();
                actions.Success?.Invoke(response);
            }, actions.Failure);
        }

        /// <summary>Registers this computer with an account; the server answers with its id and key.</summary>
        public void Register(RegistrationAccountViewModel account, Action success, Action<Exception> failure)
        {
            var request = new RegistrationAccountDTO(account) { ComputerID = _stored.ComputerID };
            LicenseServer.Post<RegistrationResponseDTO>(request, response =>
            {
                _stored.ComputerID = response.ComputerID;
                _stored.AuthKey = response.AuthKey;
                Save();
                success?.Invoke();
            }, failure);
        }

        /// <summary>Refused: an offline code can only be checked with the licence server's key.</summary>
        public bool ApplyOfflineCode(string code)
        {
            return false;
        }

        /// <summary>The notice to show when features granted by an offline code are about to expire; none here.</summary>
        public string DoDUFNOENotifyUserCheck()
        {
            return null;
        }

        private Stored Load()
        {
            try
            {
                using (var file = File.OpenRead(_path))
                {
                    return (Stored)new DataContractSerializer(typeof(Stored)).ReadObject(file);
                }
            }
            catch (Exception)
            {
                return new Stored();
            }
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            using (var file = File.Create(_path))
            {
                new DataContractSerializer(typeof(Stored)).WriteObject(file, _stored);
            }
        }
    }
}
