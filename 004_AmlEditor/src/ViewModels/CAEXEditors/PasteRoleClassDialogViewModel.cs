/*
 * Options dialog for pasting a role class onto a system unit class or internal element. It chooses
 * between adding the role as a RoleRequirement or as a SupportedRoleClass, and lists the role's
 * derived attributes and external interfaces as rows with Add and Copy flags. Four tri-state "all"
 * properties mirror the rows: Vm_PropertyChanged recomputes them from the rows, each setter pushes
 * its value down to every row, and _canChange breaks the loop between the two. It also writes a
 * warning into the owning option's hint when a CAEX 3.0 internal element already has a
 * RoleRequirement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class PasteRoleClassDialogViewModel : OptionsDialogViewModel
    {
        /// <summary>
        /// Holds the owner's hint text so it can be restored after the warning.
        /// </summary>
        private string _additionalInformation = "";
        private bool _addRoleRequirement;
        private bool _addSupportedRoleClass;
        /// <summary>
        /// False while an "all" setter updates rows, so row events do not recompute the aggregates.
        /// </summary>
        private bool _canChange = true;
        private bool _hasChanged;
        private bool _hasChoice;
        private readonly SystemUnitClassType _systemUnitClass;
        private readonly PasteOptionViewModel _owner;
        private readonly RoleFamilyType _roleClass;
        private bool? _copyAllInterfaces;
        private bool? _copyAllAttributes;
        private bool? _addAllInterfaces;
        private bool? _addAllAttributes;


        public PasteRoleClassDialogViewModel(PasteOptionViewModel owner, RoleFamilyType roleClass, SystemUnitClassType ie,
            bool showRoleReferenceOption = true)
        {
            _roleClass = roleClass;
            _owner = owner;
            _systemUnitClass = ie;
            // A requirement is only possible for an internal element, and under CAEX 3.0 only if
            // it has no RoleRequirements yet; e.g. a CAEX 3.0 element with one requirement, or any
            // SystemUnitClass, gets a SupportedRoleClass instead.
            AddRoleRequirement = InternalElement is not null &&
                                 (_roleClass.CAEXSchema() != CAEXDocument.CAEXSchema.CAEX3_0 ||
                                  !(InternalElement.RoleRequirements.Count > 0));
            AddSupportedRoleClass = !AddRoleRequirement;
            // The choice between the two kinds is offered only when a requirement is possible and
            // the caller allows it.
            HasChoice = AddRoleRequirement && showRoleReferenceOption;

            // CanCopy is fixed here from the initial AddRoleRequirement and is not updated if that
            // flag changes later.
            Attributes = _roleClass.GetDerivedAttributes(true)
                .Select(a => new PasteObjectViewModel(a, ie.Attribute[a.Name] is not null) { CanCopy = AddRoleRequirement
                }).ToList();

            ExternalInterfaces = _roleClass.GetDerivedInterfaces(true)
               .Select(a => new PasteObjectViewModel(a, ie.ExternalInterface[a.Name] is not null) { CanCopy = AddRoleRequirement })
              .ToList();

            foreach (var vm in Attributes) vm.PropertyChanged += Vm_PropertyChanged;
            foreach (var vm in ExternalInterfaces) vm.PropertyChanged += Vm_PropertyChanged;
            // Rows start with Copy and Add false, so non-empty lists give false, while empty lists
            // give true because All() holds for an empty sequence.
            Vm_PropertyChanged(null, new PropertyChangedEventArgs("Copy"));
            Vm_PropertyChanged(null, new PropertyChangedEventArgs("Add"));
        }


        /// <summary>
        /// Null when the target is not an InternalElementType.
        /// </summary>
        private InternalElementType InternalElement => _systemUnitClass as InternalElementType;

        private void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_canChange)
                return;
            switch (e.PropertyName)
            {
                case "Copy":
                    // Each aggregate is true when every row is set, false when none is, and null
                    // for a mix; e.g. two interfaces with only one copied gives null.
                    if (ExternalInterfaces.All(a => a.Copy)) CopyAllInterfaces = true;
                    else if (ExternalInterfaces.All(a => !a.Copy)) CopyAllInterfaces = false;
                    else CopyAllInterfaces = null;
                    if (Attributes.All(a => a.Copy)) CopyAllAttributes = true;
                    else if (Attributes.All(a => !a.Copy)) CopyAllAttributes = false;
                    else CopyAllAttributes = null;
                    break;
                case "Add":
                    if (ExternalInterfaces.All(a => a.Add)) AddAllInterfaces = true;
                    else if (ExternalInterfaces.All(a => !a.Add)) AddAllInterfaces = false;
                    else AddAllInterfaces = null;
                    if (Attributes.All(a => a.Add)) AddAllAttributes = true;
                    else if (Attributes.All(a => !a.Add)) AddAllAttributes = false;
                    else AddAllAttributes = null;
                    break;
            }
        }

        public bool? CopyAllInterfaces
        {
            get { return _copyAllInterfaces; }
            set
            {
                if (_copyAllInterfaces == value)
                    return;
                _copyAllInterfaces = value;
                RaisePropertyChanged("CopyAllInterfaces");

                // A null value comes from a mixed row state and is not pushed to the rows.
                if (!_copyAllInterfaces.HasValue)
                    return;
                // Keeps each row's Copy change from re-entering Vm_PropertyChanged and overwriting
                // the aggregate mid-loop.
                _canChange = false;
                foreach (var vm in ExternalInterfaces) vm.Copy = _copyAllInterfaces.Value;
                _canChange = true;
            }
        }

        public bool? CopyAllAttributes
        {
            get { return _copyAllAttributes; }
            set
            {
                if (_copyAllAttributes == value)
                    return;
                _copyAllAttributes = value;
                RaisePropertyChanged("CopyAllAttributes");

                if (!_copyAllAttributes.HasValue)
                    return;
                _canChange = false;
                foreach (var vm in Attributes) vm.Copy = _copyAllAttributes.Value;
                _canChange = true;
            }
        }

        public bool? AddAllInterfaces
        {
            get { return _addAllInterfaces; }
            set
            {
                if (_addAllInterfaces == value)
                    return;
                _addAllInterfaces = value;
                RaisePropertyChanged("AddAllInterfaces");

                if (!_addAllInterfaces.HasValue)
                    return;
                _canChange = false;
                foreach (var vm in ExternalInterfaces) vm.Add = _addAllInterfaces.Value;
                _canChange = true;
            }
        }

        public bool? AddAllAttributes
        {
            get { return _addAllAttributes; }
            set
            {
                if (_addAllAttributes == value)
                    return;
                _addAllAttributes = value;
                RaisePropertyChanged("AddAllAttributes");

                if (!_addAllAttributes.HasValue)
                    return;
                _canChange = false;
                foreach (var vm in Attributes) vm.Add = _addAllAttributes.Value;
                _canChange = true;
            }
        }

        public string AddLabel => (InternalElement is not null) ? "Copy to InternalElement" : "Copy to SystemUnitClass";

        public bool AddRoleRequirement
        {
            get { return _addRoleRequirement; }
            set
            {
                if (_addRoleRequirement == value)
                    return;
                _addRoleRequirement = value;
                RaisePropertyChanged("AddRoleRequirement");
                RaisePropertyChanged("HasOptions");

                // Switching to a requirement on a CAEX 3.0 internal element that already has one
                // saves the current hint and shows a warning; switching away after that restores
                // the saved hint.
                if (_addRoleRequirement && _roleClass.CAEXSchema() == CAEXDocument.CAEXSchema.CAEX3_0 &&
                    InternalElement.RoleRequirements.Count > 0)
                {
                    if (string.IsNullOrEmpty(_additionalInformation))
                        _additionalInformation = _owner.AdditionalInformation;
                    _hasChanged = true;
                    _owner.AdditionalInformation = "The InternalElement already has an assigned RoleRequirement.";
                }

                else if (_hasChanged)
                    _owner.AdditionalInformation = _additionalInformation;
            }
        }

        public bool AddSupportedRoleClass
        {
            get { return _addSupportedRoleClass; }
            set
            {
                if (_addSupportedRoleClass == value)
                    return;
                _addSupportedRoleClass = value;
                // Sets the owner's hint to the saved text, which is empty until a RoleRequirement
                // warning has been shown.
                _owner.AdditionalInformation = _additionalInformation;
                RaisePropertyChanged("AddSupportedRoleClass");
                RaisePropertyChanged("HasOptions");
            }
        }

        public List<PasteObjectViewModel> Attributes { get; }

        public List<PasteObjectViewModel> ExternalInterfaces { get; }

        public bool HasChoice
        {
            get { return _hasChoice; }
            set { Set(ref _hasChoice, value, "HasChoice"); }
        }

        /// <summary>
        /// The constructor raises HasOptions through AddRoleRequirement before the lists are
        /// assigned, so they may still be null here.
        /// </summary>
        public override bool HasOptions => (Attributes?.Count > 0) || (ExternalInterfaces?.Count > 0);
    }
}
