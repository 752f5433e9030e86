/*
 * Rebuilds a panel's configuration from a binary stream of flash records that starts with a length
 * prefix. ReadFromStream reads each record's flash_header, rewinds, and switches on its data type
 * to read the whole record into a wrapper object. Each wrapper goes into PDONetworkFlashItems or
 * PDOFlashItems, and single-instance records are also stored in a matching property. The
 * software-and-version record sets a local flag that makes later records use either the Gen2
 * layouts or the Version1 layouts, which are converted up to Gen2, so where that record sits in
 * the stream matters. An optional converter then reshapes several record kinds. After the loop,
 * the method adds missing default items, applies model specifics and dialer defaults, and builds
 * the zone and point assignment collections.
 */
using Fenrevel.Core.Extensions;
using Fenrevel.DacrReportTool;
using static RallaVel.MC1000Wrapper;
using RallaVel.PanelConvert;
using RallaVel.Version1Flash;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Infragistics.Windows.DataPresenter;
namespace RallaVel
{
    internal sealed partial class PDOPanel : IModelSpecifics, INotifyPropertyChanged
    {
        /// <summary>
        /// Replaces this panel's flash items with the records in ms, starting at its current
        /// position. A non-blank altModelNumber overrides the software part number and triggers the
        /// no-IO point changes. A non-null IPanelConverter is applied to most record kinds after
        /// they are in Gen2 form. The method throws InvalidOperationException for a disabled model
        /// or an unknown record type; the lists then hold only what was read before the failure.
        /// </summary>
        public void ReadFromStream(MemoryStream ms, string altModelNumber = "", IPanelConverter IPanelConverter = null)
        {
            // This stays false until a software-and-version record is read. Any dual-layout record
            // that comes before that record, or appears in a stream with no such record, is read
            // in the Version1 layout.
            bool isFieldProgrammedGen2Panel = false;
            // br and the ReadStruct calls both move ms.Position, so reads through either one must
            // follow stream order. br is never disposed, so ms is left open for the caller.
            BinaryReader br = new BinaryReader(ms);

            //points to current position in stream.
            long start = ms.Position;

            //get length of PDO flash
            uint length = br.ReadUInt32();

            //clear the PDO flash items.
            PDOFlashItems.Clear();
            // Both lists are emptied, so a second call replaces items instead of appending them.
            // The single-record properties are overwritten only when a matching record appears, so
            // a stream without one keeps the earlier value.
            PDONetworkFlashItems.Clear();

            // start is taken before the uint length prefix, so the bound counts from there. For
            // example, with start 100 and length 500, records are read while Position is below
            // 600. The check runs only between records, so a record that crosses the bound is
            // still read in full.
            while (ms.Position < (start + length))
            {
                // The header is read only to choose the case. No case uses its length to skip
                // ahead, so each case must consume exactly its own record, or every later header
                // is misread.
                flash_header hdr = (flash_header)ReadStruct(ms, typeof(flash_header));
                // Rewinds by the header's marshalled size, so each case starts reading at the
                // first header byte of its record.
                ms.Seek(-Marshal.SizeOf(typeof(flash_header)), SeekOrigin.Current);
                switch (hdr.data_type)
                {
                    case flash_header.EnumFlashDataTypes.FLASH_NETWORK_DEFINITION_TYPE:
                        PDOflash_network_definition newNetworkDefFlashItem = new PDOflash_network_definition();
                        // Network definition, annunciator, user building access, pseudo point and
                        // zone building reference records go to PDONetworkFlashItems, not
                        // PDOFlashItems. None of these has a Version1 branch or a converter step.
                        newNetworkDefFlashItem.it = (flash_network_definition)ReadStruct(ms, newNetworkDefFlashItem.it.GetType());
                        PDONetworkFlashItems.Add(newNetworkDefFlashItem);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_NETWORK_ANNUNCIATOR_TYPE:
                        PDOflash_network_annunciator newNetworkAnnuncFlashItem = new PDOflash_network_annunciator();
                        newNetworkAnnuncFlashItem.it = (flash_network_annunciator)ReadStruct(ms, newNetworkAnnuncFlashItem.it.GetType());
                        PDONetworkFlashItems.Add(newNetworkAnnuncFlashItem);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_USER_BUILDING_ACCESS_TYPE:
                        PDOflash_user_building_access newUserBldgAccessFlashItem = new PDOflash_user_building_access();
                        newUserBldgAccessFlashItem.it = (flash_user_building_access)ReadStruct(ms, newUserBldgAccessFlashItem.it.GetType());
                        PDONetworkFlashItems.Add(newUserBldgAccessFlashItem);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_PSEUDO_POINT_TYPE:
                        PDOflash_pseudo_points pdoNetworkPseudoPointsFlash = new PDOflash_pseudo_points();
                        // This item reads itself from ms. Whatever it consumes decides where the
                        // next header is read.
                        pdoNetworkPseudoPointsFlash.ReadStruct(ms);
                        PDONetworkFlashItems.Add(pdoNetworkPseudoPointsFlash);

                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_ZONE_BUILDING_REF_TYPE:
                        PDOflash_zone_building_reference pdoNetworkZoneBuildingRefFlash = new PDOflash_zone_building_reference();
                        pdoNetworkZoneBuildingRefFlash.ReadStruct(ms);
                        PDONetworkFlashItems.Add(pdoNetworkZoneBuildingRefFlash);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_SW_AND_VERSION_TYPE:
                        PDOflash_sw_and_version newSWVersionFlashItem = new PDOflash_sw_and_version();
                        newSWVersionFlashItem.it = (flash_sw_and_version)ReadStruct(ms, newSWVersionFlashItem.it.GetType());
                        if (!string.IsNullOrWhiteSpace(altModelNumber)) //means DAFM/MWFM, and we need to use a different model number
                        {
                            // The override happens before both the enabled check and the Gen2
                            // check, so both decisions use altModelNumber instead of the part
                            // number stored in the record.
                            newSWVersionFlashItem.SoftwarePartNumber = altModelNumber;
                        }
                        PDOFlashItems.Add(newSWVersionFlashItem);

                        //need to now check if this model is enabled
                        if (!App.Current.PanelModels.IsThisModelEnabled(newSWVersionFlashItem))
                        {
                            // This is thrown after the item is already in PDOFlashItems, so a
                            // caller that catches it sees a partly filled list.
                            throw new InvalidOperationException($"This model ({newSWVersionFlashItem.SoftwarePartNumber}) is not enabled.{Environment.NewLine}Verify that software is registered with the appropriate access.");
                        }

                        // Sets the layout for every later record in this stream. Records already
                        // read keep the layout they were read with.
                        isFieldProgrammedGen2Panel = App.Current.PanelModels.IsGen2(newSWVersionFlashItem.SoftwarePartNumber);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_ETHERNET_RECORD_TYPE:
                        PDOflash_ethernet_id newEthRecFlashItem = new PDOflash_ethernet_id();
                        newEthRecFlashItem.it = (flash_ethernet_id)ReadStruct(ms, newEthRecFlashItem.it.GetType());
                        PDOFlashItems.Add(newEthRecFlashItem);
                        // Ethernet, email, user profile, job details, board relay, email
                        // reporting, cross zone and panel mask records are also kept in a
                        // property. A second record of the same type therefore replaces the
                        // property's value, while both records stay in the list.
                        PDOflash_ethernet_id = newEthRecFlashItem;
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_EMAIL_ACCOUNT_RECORD_TYPE:
                        PDOflash_email newEmailAcctRecFlashItem = new PDOflash_email();
                        newEmailAcctRecFlashItem.it = (flash_email)ReadStruct(ms, newEmailAcctRecFlashItem.it.GetType());
                        PDOFlashItems.Add(newEmailAcctRecFlashItem);
                        PDOflash_email = newEmailAcctRecFlashItem;
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_SYSTEM_OPTIONS_TYPE:
                        PDOflash_system_options newSysOptRecFlashItem = new PDOflash_system_options();
                        // Gen2 sources are read straight into the Gen2 struct. Otherwise the
                        // Version1 struct is read and converted, so the item is in Gen2 form
                        // before the converter step.
                        if (isFieldProgrammedGen2Panel)
                        {
                            newSysOptRecFlashItem.it = (flash_system_options)ReadStruct(ms, newSysOptRecFlashItem.it.GetType());
                        }
                        else
                        {
                            Version1Flash.flash_system_options sysOptionsV1 = (Version1Flash.flash_system_options)ReadStruct(ms, typeof(Version1Flash.flash_system_options));
                            newSysOptRecFlashItem.it = Version1Flash.PDOflash_system_options.ConvertToGen2(sysOptionsV1);
                        }

                        if (IPanelConverter != null)
                        {
                            // The converter runs after normalization, and its result replaces the
                            // local item. Both the list and PDOflash_system_options get the
                            // converted object.
                            newSysOptRecFlashItem = IPanelConverter.Convert(newSysOptRecFlashItem);
                        }

                        PDOFlashItems.Add(newSysOptRecFlashItem);
                        PDOflash_system_options = newSysOptRecFlashItem;
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_USER_PROFILE_RECORD_TYPE:
                        PDOflash_user_profiles newUserRecFlashItem = new PDOflash_user_profiles();
                        newUserRecFlashItem.it = (flash_user_profiles)ReadStruct(ms, newUserRecFlashItem.it.GetType());
                        PDOFlashItems.Add(newUserRecFlashItem);
                        PDOflash_user_profiles = newUserRecFlashItem;
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_ZONE_TYPE:
                        PDOflash_zone zoneFlashItem = new PDOflash_zone();
                        // Unlike most cases, the header is read on its own here. This leaves the
                        // stream at the first zone, and the zone count is then derived from the
                        // record length.
                        zoneFlashItem.it.flash_header = (flash_header)ReadStruct(ms, typeof(flash_header));
                        // The count is the record length minus the header size, divided by the
                        // zone size for the layout. If the header were 8 bytes, the zone 40 bytes
                        // and hdr.length 408, this gives 10. Integer division drops any trailing
                        // partial zone, and those bytes are left unread before the next header.
                        int numberOfZones = isFieldProgrammedGen2Panel ? (hdr.length - Marshal.SizeOf(typeof(flash_header))) / Marshal.SizeOf(typeof(zone))
                                         : (hdr.length - Marshal.SizeOf(typeof(flash_header))) / Marshal.SizeOf(typeof(zoneV1));
                        // The array always uses the Gen2 zone type; Version1 zones are upgraded
                        // one at a time below.
                        zoneFlashItem.it.zone = new zone[numberOfZones];
                        for (int i = 0; i < numberOfZones; i++)
                        {
                            if (isFieldProgrammedGen2Panel)
                            {
                                zoneFlashItem.it.zone[i] = (zone)ReadStruct(ms, typeof(zone));
                            }
                            else
                            {
                                zoneV1 curZoneV1 = (zoneV1)ReadStruct(ms, typeof(zoneV1));
                                zoneFlashItem.it.zone[i] = curZoneV1.ToGen2Zone();
                            }
                        }

                        if (IPanelConverter != null)
                        {
                            if (!isFieldProgrammedGen2Panel)
                            {
                                // For Version1 sources, the header length still describes Version1
                                // zones, so it is rebuilt from the Gen2 zone size before
                                // conversion. With an 8-byte header and 10 zones of 40 bytes, it
                                // becomes 408. The ushort casts wrap past 65535. Without a
                                // converter, the header keeps the length it was read with.
                                zoneFlashItem.it.flash_header.length = (ushort)Marshal.SizeOf(typeof(flash_header));
                                zoneFlashItem.it.flash_header.length += (ushort)(zoneFlashItem.it.zone.Length * Marshal.SizeOf(typeof(zone)));
                            }

                            // Gen2 sources reach the converter with their header exactly as read.
                            zoneFlashItem = IPanelConverter.Convert(zoneFlashItem);
                        }

                        PDOFlashItems.Add(zoneFlashItem);
                        _PDOflash_zone = zoneFlashItem;
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_JOB_DETAILS_TYPE:
                        PDOflash_job_details newJobDetailsFlashItem = new PDOflash_job_details();
                        newJobDetailsFlashItem.it = (flash_job_details)ReadStruct(ms, newJobDetailsFlashItem.it.GetType());
                        PDOFlashItems.Add(newJobDetailsFlashItem);
                        PDOflash_job_details = newJobDetailsFlashItem;
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_ZONE_ASSIGNMENT_POOL_TYPE:
                        PDOflash_zone_assignment_pool zoneAssignPoolFlashItem = new PDOflash_zone_assignment_pool();
                        zoneAssignPoolFlashItem.it.flash_header = (flash_header)ReadStruct(ms, typeof(flash_header));
                        // Pool entries are two-byte values in both layouts, so the count does not
                        // depend on the Gen2 flag. For example, an 8-byte header plus 100 entries
                        // gives hdr.length 208, and (208 − 8) / 2 is 100.
                        int numZonePoolAssignments = (hdr.length - Marshal.SizeOf(zoneAssignPoolFlashItem.it.flash_header.GetType())) / Marshal.SizeOf(typeof(ushort));
                        zoneAssignPoolFlashItem.it.zone_pool = new ushort[numZonePoolAssignments];
                        for (int i = 0; i < numZonePoolAssignments; i++)
                        {
                            // Read through br, which advances the same ms position that ReadStruct
                            // uses.
                            zoneAssignPoolFlashItem.it.zone_pool[i] = br.ReadUInt16();
                        }

                        if (IPanelConverter != null)
                        {
                            zoneAssignPoolFlashItem = IPanelConverter.Convert(zoneAssignPoolFlashItem);
                        }

                        PDOFlashItems.Add(zoneAssignPoolFlashItem);
                        _PDOflash_zone_asssignment_pool = zoneAssignPoolFlashItem;
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_KEYPAD_TYPE:
                        PDOflash_keypad newKeypadFlashItem = new PDOflash_keypad();
                        newKeypadFlashItem.it = (flash_keypad)ReadStruct(ms, newKeypadFlashItem.it.GetType());
                        // Device items get a back-reference to this panel. System-wide records
                        // such as system options and job details do not.
                        newKeypadFlashItem.Panel = this;
                        PDOFlashItems.Add(newKeypadFlashItem);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_PWR_SUPPLY_TYPE:
                        PDOflash_pwr_supply newPwrSuppFlashItem = new PDOflash_pwr_supply();
                        if (isFieldProgrammedGen2Panel)
                        {
                            newPwrSuppFlashItem.it = (flash_pwr_supply)ReadStruct(ms, newPwrSuppFlashItem.it.GetType());
                        }
                        else
                        {
                            flash_pwr_supplyV1 pwrSuppV1 = (flash_pwr_supplyV1)ReadStruct(ms, typeof(flash_pwr_supplyV1));
                            newPwrSuppFlashItem.it.pdevice_flash_hdr = pwrSuppV1.pdevice_flash_hdr;
                            // The header is kept as read, and each Version1 point is converted
                            // together with its index in the array.
                            newPwrSuppFlashItem.it.point = pwrSuppV1.point.Select((n, index) => {
                            return point_dataV1.ConvertToGen2(index, n);
                            }).ToArray();
                        }

                        // For a no-IO alternate model, points 2 and 3 are set to unused with no
                        // zone assignments, before any conversion. The point array needs at least
                        // four entries; a shorter one throws IndexOutOfRangeException.
                        if (!string.IsNullOrWhiteSpace(altModelNumber))
                        {
                            if (App.Current.PanelModels.IsNoIO(altModelNumber))
                            {
                                newPwrSuppFlashItem.it.point[2].zone_assignment_count = 0;
                                newPwrSuppFlashItem.it.point[2].function = point_data.EnumPointFunction.PFUNC_UNUSED;

                                newPwrSuppFlashItem.it.point[3].zone_assignment_count = 0;
                                newPwrSuppFlashItem.it.point[3].function = point_data.EnumPointFunction.PFUNC_UNUSED;
                            }
                        }

                        if (IPanelConverter != null)
                        {
                            // An internal power supply going to a big-panel target is replaced by
                            // a PFC-6500 supply built from it, and only that replacement is added.
                            // In every other case, the converted supply of the same type is added.
                            if (IPDODeviceExtension.IsInternalDevice(newPwrSuppFlashItem) && IPanelConverter.IsTargetBigPanel())
                            {
                                var pfc6500PwrSupply = IPanelConverter.ConvertToPDOflashPfc6500PwrSupply(newPwrSuppFlashItem);
                                pfc6500PwrSupply.Panel = this;
                                PDOFlashItems.Add(pfc6500PwrSupply);
                            }
                            else
                            {
                                newPwrSuppFlashItem = IPanelConverter.Convert(newPwrSuppFlashItem);
                                // Panel is set after the converter step so that it lands on the
                                // object that is actually added.
                                newPwrSuppFlashItem.Panel = this;
                                PDOFlashItems.Add(newPwrSuppFlashItem);
                            }
                        }
                        else
                        {
                            newPwrSuppFlashItem.Panel = this;
                            PDOFlashItems.Add(newPwrSuppFlashItem);
                        }

                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_PFC_6006_SMP_TYPE:
                        PDOflash_pfc_6006_smp pfc6006Supem = new PDOflash_pfc_6006_smp();
                        if (isFieldProgrammedGen2Panel)
                        {
                            pfc6006Supem.it = (flash_pfc_6006_smp)ReadStruct(ms, pfc6006Supem.it.GetType());
                        }
                        else
                        {
                            flash_pfc_6006_smpV1 pwrSuppV1 = (flash_pfc_6006_smpV1)ReadStruct(ms, typeof(flash_pfc_6006_smpV1));
                            pfc6006Supem.it.pdevice_flash_hdr = pwrSuppV1.pdevice_flash_hdr;
                            pfc6006Supem.it.point = pwrSuppV1.point.Select((n, index) => {
                                return point_dataV1.ConvertToGen2(index, n);
                            }).ToArray();
                        }

                        if (!string.IsNullOrWhiteSpace(altModelNumber))
                        {
                            if (App.Current.PanelModels.IsNoIO(altModelNumber))
                            {
                                //no changes needed                           
                            }
                        }

                        // This record is never passed to the converter, unlike the other power
                        // supply records.
                        pfc6006Supem.Panel = this;
                        PDOFlashItems.Add(pfc6006Supem);

                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_PFC_6500_PWR_SUPPLY_TYPE:
                        PDOflash_pfc_6500_pwr_supply newPFC6500SmartPwrSupply = new PDOflash_pfc_6500_pwr_supply();
                        if (isFieldProgrammedGen2Panel)
                        {
                            newPFC6500SmartPwrSupply.it = (flash_pfc_6500_pwr_supply)ReadStruct(ms, newPFC6500SmartPwrSupply.it.GetType());
                        }
                        else
                        {
                            flash_pfc_6500_pwr_supplyV1 pwrSuppV1 = (flash_pfc_6500_pwr_supplyV1)ReadStruct(ms, typeof(flash_pfc_6500_pwr_supplyV1));
                            newPFC6500SmartPwrSupply.it.pdevice_flash_hdr = pwrSuppV1.pdevice_flash_hdr;
                            newPFC6500SmartPwrSupply.it.point = pwrSuppV1.point.Select((n, index) => {
                                return point_dataV1.ConvertToGen2(index, n);
                            }).ToArray();
                        }

                        if (IPanelConverter != null)
                        {
                            newPFC6500SmartPwrSupply = IPanelConverter.Convert(newPFC6500SmartPwrSupply);
                        }
                        // Set after conversion, so the back-reference is on the object the
                        // converter returned.
                        newPFC6500SmartPwrSupply.Panel = this;
                        PDOFlashItems.Add(newPFC6500SmartPwrSupply);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_PSN_1000_PWR_SUPPLY_TYPE:
                        PDOflash_psn_1000_pwr_supply newPSN1000PwrSupply = new PDOflash_psn_1000_pwr_supply();
                        if (isFieldProgrammedGen2Panel)
                        {
                            newPSN1000PwrSupply.it = (flash_psn_1000_pwr_supply)ReadStruct(ms, newPSN1000PwrSupply.it.GetType());
                        }
                        else
                        {
                            flash_psn_1000_pwr_supplyV1 pwrSuppV1 = (flash_psn_1000_pwr_supplyV1)ReadStruct(ms, typeof(flash_psn_1000_pwr_supplyV1));
                            newPSN1000PwrSupply.it.pdevice_flash_hdr = pwrSuppV1.pdevice_flash_hdr;
                            newPSN1000PwrSupply.it.point = pwrSuppV1.point.Select((n, index) => {
                                return point_dataV1.ConvertToGen2(index, n);
                            }).ToArray();
                        }

                        if (IPanelConverter != null)
                        {
                            newPSN1000PwrSupply = IPanelConverter.Convert(newPSN1000PwrSupply);
                        }
                        newPSN1000PwrSupply.Panel = this;
                        PDOFlashItems.Add(newPSN1000PwrSupply);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_PFC_4064_CONV_TYPE:
                        PDOflash_pfc_4064_conv newPFCConv = new PDOflash_pfc_4064_conv();
                        // PFC-4064, IDC-6, class A card, FCB, NCE, NCF, SPG, FIB and MC-1000
                        // records have a single layout. They are read the same way whatever the
                        // Gen2 flag is, and no converter is applied.
                        newPFCConv.it = (flash_pfc_4064_conv)ReadStruct(ms, newPFCConv.it.GetType());
                        newPFCConv.Panel = this;
                        PDOFlashItems.Add(newPFCConv);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_CONV_IDC_6_TYPE:
                        PDOflash_conv_idc_6 newIDC6Conv = new PDOflash_conv_idc_6();
                        newIDC6Conv.it = (flash_conv_idc_6)ReadStruct(ms, newIDC6Conv.it.GetType());
                        newIDC6Conv.Panel = this;
                        PDOFlashItems.Add(newIDC6Conv);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_BOARD_RELAY_TYPE:
                        PDOflash_prog_board_relays newBoardRelayFlashItem = new PDOflash_prog_board_relays();
                        newBoardRelayFlashItem.it = (flash_prog_board_relays)ReadStruct(ms, newBoardRelayFlashItem.it.GetType());
                        PDOFlashItems.Add(newBoardRelayFlashItem);
                        PDOflash_prog_board_relays = newBoardRelayFlashItem;
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_SLC_LOOP_TYPE:
                        PDOflash_slc_loop newSLCLoop = new PDOflash_slc_loop();
                        if (isFieldProgrammedGen2Panel)
                        {
                            newSLCLoop.it.pdevice_flash_hdr = (pdevice_flash_header)ReadStruct(ms, typeof(pdevice_flash_header));
                            // A Gen2 SLC loop has a variable number of points: hdr.length minus
                            // the device header size, divided by the point size. Each point is
                            // read separately.
                            int numSlcPoints = (hdr.length - Marshal.SizeOf(newSLCLoop.it.pdevice_flash_hdr.GetType())) / Marshal.SizeOf(typeof(point_data));
                            newSLCLoop.it.point = new point_data[numSlcPoints];
                            for (int i = 0; i < numSlcPoints; i++)
                            {
                                newSLCLoop.it.point[i] = (point_data)ReadStruct(ms, typeof(point_data));
                            }

                            newSLCLoop.Panel = this;
                            PDOFlashItems.Add(newSLCLoop);
                        }
                        else
                        {
                            // A Version1 loop is read as one fixed-size struct, so its point count
                            // comes from that struct and not from hdr.length.
                            var pwrSuppV1 = (flash_slc_loopV1)ReadStruct(ms, typeof(flash_slc_loopV1));
                            newSLCLoop.it.pdevice_flash_hdr = pwrSuppV1.pdevice_flash_hdr;

                            newSLCLoop.it.point = pwrSuppV1.point.Select((n, index) => {
                                return point_dataV1.ConvertToGen2(index, n);
                            }).ToArray();

                            newSLCLoop.Panel = this;
                            PDOFlashItems.Add(newSLCLoop);
                        }
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_GEN2_SLC_LOOP_TYPE:
                        PDOflash_slc_loop newGen2SLCLoop = new PDOflash_slc_loop();
                        // This record type is always read in the Gen2 layout, whatever the flag
                        // is. Neither SLC loop type is passed to the converter.
                        newGen2SLCLoop.it.pdevice_flash_hdr = (pdevice_flash_header)ReadStruct(ms, typeof(pdevice_flash_header));
                        int numberGen2SlcPoints = (hdr.length - Marshal.SizeOf(newGen2SLCLoop.it.pdevice_flash_hdr.GetType())) / Marshal.SizeOf(typeof(point_data));
                        newGen2SLCLoop.it.point = new point_data[numberGen2SlcPoints];
                        for (int i = 0; i < numberGen2SlcPoints; i++)
                        {
                            newGen2SLCLoop.it.point[i] = (point_data)ReadStruct(ms, typeof(point_data));
                        }

                        newGen2SLCLoop.Panel = this;
                        PDOFlashItems.Add(newGen2SLCLoop);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_DIALER_TYPE:
                        PDOflash_dialer newPsnDialerFlashItem = new PDOflash_dialer();

                        if (isFieldProgrammedGen2Panel)
                        {
                            newPsnDialerFlashItem.it = (flash_dialer)ReadStruct(ms, newPsnDialerFlashItem.it.GetType());
                        }
                        else
                        {
                            Version1Flash.flash_dialer dialerV1 = (Version1Flash.flash_dialer)ReadStruct(ms, typeof(Version1Flash.flash_dialer));
                            newPsnDialerFlashItem.it = Version1Flash.PDOflash_dialer.ConvertToGen2(dialerV1);
                        }

                        if (IPanelConverter != null)
                        {
                            // As with system options, the converted dialer replaces the local item
                            // before it is stored in the property and the list.
                            newPsnDialerFlashItem = IPanelConverter.Convert(newPsnDialerFlashItem);
                        }

                        PDOflash_dialer = newPsnDialerFlashItem;
                        newPsnDialerFlashItem.Panel = this;
                        PDOFlashItems.Add(newPsnDialerFlashItem);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_IP_DIALER_TYPE:
                        PDOflash_ip_dialer newIPDialerFlashItem = new PDOflash_ip_dialer();

                        if (isFieldProgrammedGen2Panel)
                        {
                            newIPDialerFlashItem.it = (flash_ip_dialer)ReadStruct(ms, newIPDialerFlashItem.it.GetType());
                        }
                        else
                        {
                            Version1Flash.flash_ip_dialer dialerV1 = (Version1Flash.flash_ip_dialer)ReadStruct(ms, typeof(Version1Flash.flash_ip_dialer));
                            newIPDialerFlashItem.it = Version1Flash.PDOflash_ip_dialer.ConvertToGen2(dialerV1);
                        }

                        if (IPanelConverter != null)
                        {
                            newIPDialerFlashItem = IPanelConverter.Convert(newIPDialerFlashItem);
                        }

                        PDOflash_ip_dialer = newIPDialerFlashItem;
                        newIPDialerFlashItem.Panel = this;
                        PDOFlashItems.Add(newIPDialerFlashItem);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_CLASS_A_CARD_TYPE:
                        PDOflash_class_A_card newClassACard = new PDOflash_class_A_card();
                        newClassACard.it = (flash_class_A_card)ReadStruct(ms, newClassACard.it.GetType());
                        newClassACard.Panel = this;
                        PDOFlashItems.Add(newClassACard);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_EMAIL_REPORTING_TYPE:
                        PDOflash_email_reporting newEmailReportingCodes = new PDOflash_email_reporting();
                        newEmailReportingCodes.it = (flash_email_reporting)ReadStruct(ms, newEmailReportingCodes.it.GetType());
                        PDOFlashItems.Add(newEmailReportingCodes);
                        PDOflash_email_reporting = newEmailReportingCodes;
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_CROSS_ZONE_TYPE:
                        PDOflash_cross_zone newCrossZone = new PDOflash_cross_zone();
                        newCrossZone.it = (flash_cross_zone)ReadStruct(ms, newCrossZone.it.GetType());
                        PDOFlashItems.Add(newCrossZone);
                        PDOflash_cross_zone = newCrossZone;
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_DRV_50_TYPE:
                        PDOflash_drv_50 newDRV50 = new PDOflash_drv_50();
                        if (isFieldProgrammedGen2Panel)
                        {
                            newDRV50.it = (flash_drv_50)ReadStruct(ms, newDRV50.it.GetType());
                        }
                        else
                        {
                            flash_drv_50V1 drv50Vers = (flash_drv_50V1)ReadStruct(ms, typeof(flash_drv_50V1));
                            newDRV50.it.pdevice_flash_hdr = drv50Vers.pdevice_flash_hdr;
                            newDRV50.it.point = drv50Vers.point.Select((n, index) => {
                                return point_dataV1.ConvertToGen2(index, n);
                            }).ToArray();
                        }

                        if (IPanelConverter != null)
                        {
                            newDRV50 = IPanelConverter.Convert(newDRV50);
                        }
                        // Panel is set after the converter step, so it is on the object that is
                        // added.
                        newDRV50.Panel = this;
                        PDOFlashItems.Add(newDRV50);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_LED_16_TYPE:
                        PDOflash_led_16 newLed16 = new PDOflash_led_16();
                        if (isFieldProgrammedGen2Panel)
                        {
                            newLed16.it = (flash_led_16)ReadStruct(ms, newLed16.it.GetType());
                        }
                        else
                        {
                            flash_led_16V1 ledVers = (flash_led_16V1)ReadStruct(ms, typeof(flash_led_16V1));
                            newLed16.it.pdevice_flash_hdr = ledVers.pdevice_flash_hdr;
                            newLed16.it.point = ledVers.point.Select((n, index) => {
                                return point_dataV1.ConvertToGen2(index, n);
                            }).ToArray();
                        }

                        if (IPanelConverter != null)
                        {
                            newLed16 = IPanelConverter.Convert(newLed16);
                        }
                        newLed16.Panel = this;
                        PDOFlashItems.Add(newLed16);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_RLY_5_TYPE:
                        PDOflash_rly_5 newDRM = new PDOflash_rly_5();
                        if (isFieldProgrammedGen2Panel)
                        {
                            newDRM.it = (flash_rly_5)ReadStruct(ms, newDRM.it.GetType());

                            //map addressable relay functions to their RLY-5 equivalents
                            for (int i = 0; i < newDRM.it.point.Length; i++)
                            {
                                // Only the Gen2 branch remaps these two addressable relay
                                // functions to their RLY-5 values; Version1 points get no such
                                // remap here.
                                if (newDRM.it.point[i].function == point_data.EnumPointFunction.PFUNC_ADDR_RELAY_HVAC_SHUTDOWN)
                                {
                                    newDRM.it.point[i].function = point_data.EnumPointFunction.RLY5_PFUNC_ADDR_RELAY_HVAC_SHUTDOWN;
                                }
                                else if (newDRM.it.point[i].function == point_data.EnumPointFunction.PFUNC_ADDR_RELAY_RESET_FOLLOWER)
                                {
                                    newDRM.it.point[i].function = point_data.EnumPointFunction.RLY5_PFUNC_ADDR_RELAY_RESET_FOLLOWER;
                                }
                            }
                        }
                        else
                        {
                            flash_rly_5V1 rly5Vers = (flash_rly_5V1)ReadStruct(ms, typeof(flash_rly_5V1));
                            newDRM.it.pdevice_flash_hdr = rly5Vers.pdevice_flash_hdr;
                            newDRM.it.point = rly5Vers.point.Select((n, index) => {
                                return point_dataV1.ConvertToGen2(index, n);
                            }).ToArray();
                        }

                        if (IPanelConverter != null)
                        {
                            newDRM = IPanelConverter.Convert(newDRM);
                        }
                        newDRM.Panel = this;
                        PDOFlashItems.Add(newDRM);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_FCB_1000_TYPE:
                        PDOflash_fcb_1000 newFCB = new PDOflash_fcb_1000();
                        newFCB.it = (flash_fcb_1000)ReadStruct(ms, newFCB.it.GetType());
                        newFCB.Panel = this;
                        PDOFlashItems.Add(newFCB);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_NCE_1000_TYPE:
                        PDOflash_nce_1000 newNCE = new PDOflash_nce_1000();
                        newNCE.it = (flash_nce_1000)ReadStruct(ms, newNCE.it.GetType());
                        newNCE.Panel = this;
                        PDOFlashItems.Add(newNCE);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_NCF_1000_TYPE:
                        PDOflash_ncf_1000 newNCF = new PDOflash_ncf_1000();
                        newNCF.it = (flash_ncf_1000)ReadStruct(ms, newNCF.it.GetType());
                        newNCF.Panel = this;
                        PDOFlashItems.Add(newNCF);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_SPG_1000_TYPE:
                        PDOflash_spg_1000 newSPG = new PDOflash_spg_1000();
                        newSPG.it = (flash_spg_1000)ReadStruct(ms, newSPG.it.GetType());
                        newSPG.Panel = this;
                        PDOFlashItems.Add(newSPG);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_FIB_1000_TYPE:
                        PDOflash_fib_1000 newFIB = new PDOflash_fib_1000();
                        newFIB.it = (flash_fib_1000)ReadStruct(ms, newFIB.it.GetType());
                        newFIB.Panel = this;
                        PDOFlashItems.Add(newFIB);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_EMAIL_REMINDER_TYPE:
                        var emailReminders = this.PDOflash_email_reminders;
                        // Unlike the other cases, this reads into the instance the property
                        // already holds instead of a new object, so the list and the property
                        // share it.
                        emailReminders.ReadStruct(ms);
                        PDOFlashItems.Add(emailReminders);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_MC_1000_HOST_SIDE_TYPE:
                        PDOflash_mc_1000_host newMC1000Host = new PDOflash_mc_1000_host();
                        newMC1000Host.it = (flash_mc_1000_host)ReadStruct(ms, newMC1000Host.it.GetType());
                        newMC1000Host.Panel = this;
                        PDOFlashItems.Add(newMC1000Host);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_MC_1000_CLIENT_SIDE_TYPE:
                        // HostOrClient is a static member, so this changes shared state outside
                        // this panel. The host case leaves it unchanged, and nothing in this
                        // method sets it back.
                        MC1000Wrapper.HostOrClient = Enum_HostOrClient.Client;
                        PDOflash_mc_1000_client newMC1000Client = new PDOflash_mc_1000_client();
                        newMC1000Client.it = (flash_mc_1000_client)ReadStruct(ms, newMC1000Client.it.GetType());
                        newMC1000Client.Panel = this;
                        PDOFlashItems.Add(newMC1000Client);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_OEM_CODE_OPTIONS_TYPE:
                        PDOflash_oem_code_options newOEmOptions = new PDOflash_oem_code_options();
                        newOEmOptions.it = (flash_oem_code_options)ReadStruct(ms, newOEmOptions.it.GetType());

                        PDOFlashItems.Add(newOEmOptions);
                        PDOflash_oem_code_options = newOEmOptions;
                        // Called through the property after the assignment, so it acts on the item
                        // just added to the list.
                        PDOflash_oem_code_options.ClearUnusedByteArraysBits();
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_PROGRAMMABLE_EOLS_TYPE:
                        PDOflash_programmable_eol_values newProgrammableEols = new PDOflash_programmable_eol_values();
                        newProgrammableEols.it = (flash_programmable_eol_values)ReadStruct(ms, newProgrammableEols.it.GetType());

                        PDOFlashItems.Add(newProgrammableEols);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_SMK_CTRL_TYPE:
                        // Read into the existing instance and not added here. The check after the
                        // loop appends that instance when the list still lacks one.
                        PDOflash_smk_ctrl.ReadStruct(ms);
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_DIALER_ACCT_PANEL_MASK_TYPE:
                        PDOflash_network_dialer_panel_mask newDialerPanelMask = new PDOflash_network_dialer_panel_mask();
                        newDialerPanelMask.it = (flash_network_dialer_panel_mask)ReadStruct(ms, newDialerPanelMask.it.GetType());
                        PDOFlashItems.Add(newDialerPanelMask);
                        PDOflash_network_dialer_panel_mask = newDialerPanelMask;
                        break;
                    case flash_header.EnumFlashDataTypes.FLASH_IP_DIALER_ACCT_PANEL_MASK_TYPE:
                        PDOflash_network_ip_dialer_panel_mask newIPDialerPanelMask = new PDOflash_network_ip_dialer_panel_mask();
                        newIPDialerPanelMask.it = (flash_network_ip_dialer_panel_mask)ReadStruct(ms, newIPDialerPanelMask.it.GetType());
                        PDOFlashItems.Add(newIPDialerPanelMask);
                        PDOflash_network_ip_dialer_panel_mask = newIPDialerPanelMask;
                        break;
                    // An unknown type cannot be skipped, because no case steps over a record by
                    // its length, so parsing stops here.
                    default:
                        //throw an exception here...
                        throw new InvalidOperationException($"Unknown data type encountered ({hdr.data_type}).\n" +
                                                      "Please obtain the latest version of this software.");
                }
            }

            //PScout 1.12.0 introduces a new email reminders flash item type.  Automatically create a flash item since this item will not exist in legacy configurations
            if (PDOFlashItems.Count(n => n is PDOflash_email_reminders) == 0)
            {
                // Adds whatever the property holds. When no reminder record was read, that object
                // was not filled from this stream.
                PDOFlashItems.Add(this.PDOflash_email_reminders);
            }

            //now fine-tune existing flash items.
            App.Current.PanelModels.SetModelSpecifics(this, this.ModelNumber);

            // Runs after every record is read and model specifics are applied, so the dialer
            // fix-ups see the final dialer item.
            if (this.Is6006 && !DialerEnabled)
            {
                if (this.PDOflash_dialer.Address != 255) //If the PDO doesn't contain any dialer information, or it's incomplete, force it to the CFG default.
                {
                    // Replaces every dialer field, not just the address, so any partial settings
                    // read from the stream are discarded.
                    this.PDOflash_dialer.it = Utils.CopyStruct(Default6006Dialer.it);
                }
            }

            //PScout 1.13.0....
            if (!isFieldProgrammedGen2Panel && !DialerEnabled)
            {
                // Version1 sources with dialer reporting disabled get the Gen1 default account
                // count. The IP dialer gets the same treatment below under its own flag.
                this.PDOflash_dialer.SetDefaultNumberOfReportingAccountsGen1();
            }
            if (!isFieldProgrammedGen2Panel && !IPReportingEnabled)
            {
                this.PDOflash_ip_dialer.SetDefaultNumberOfReportingAccountsGen1();
            }

            //Legacy MRS panels also do not contain this need flash item...
            if (!PDOFlashItems.Any(n => n is PDOflash_smk_ctrl))
            {
                // Appends the same instance that the smoke control case reads into.
                this.PDOFlashItems.Add(this.PDOflash_smk_ctrl);
            }

            // These run last, once every record and fallback item is in PDOFlashItems.
            BuildZoneAndPointAssignmentCollections();
            BuildTimerZoneToZoneAssignments();

            // Only Gen2 sources have their point EOL values reset. Version1 sources keep the
            // values converted from the stream.
            if (isFieldProgrammedGen2Panel)
            {
                //On Gen2 panels these eol values have no meaning, so just show them as default.  Prevents the user from editing any of these if selected.
                SetPointEOLValues();
            }
        }
    }
}
