namespace Melrilix.Pfx.ResourceLibrary {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class CommonUIStrings {
        
        /// <summary>
        /// Created at most once, on the first read of ResourceManager, and then reused by every
        /// property below. Nothing here ever resets it, so a later change to resourceBaseName or
        /// resourceAssembly does not reach a manager that already exists.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// When this is null, ResourceManager.GetString falls back to the calling thread's
        /// CurrentUICulture. Setting it through Culture makes every lookup in this class use that
        /// one culture, whatever thread reads it.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is internal so that code outside this assembly cannot create an
        /// instance. Every member of the class is static, so an instance would carry no state
        /// anyway.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CommonUIStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // Every text property below goes through this getter, so its cost is paid on each
            // string lookup and not only on the first one.
            get {
                // The assembly is loaded by its simple name from resourceAssembly. This runs on
                // every read, before the null check below. If the assembly cannot be found,
                // Assembly.Load throws, so every text property throws as well, even after the
                // manager has been cached. A FileNotFoundException here points to a missing text
                // assembly, not a missing key.
                global::System.Reflection.Assembly assembly = global::System.Reflection.Assembly.Load(resourceAssembly);
                // This check has no lock. Two threads that reach it together may each build a
                // manager, and the last write wins. Both managers are built from the same base
                // name and assembly, so either one returns the same texts.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the name of the embedded resource, without its
                    // ".resources" suffix or its culture part. For a culture such as fr-FR,
                    // ResourceManager searches satellite assemblies of the loaded assembly, then
                    // falls back through the parent culture to the neutral resources.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(resourceBaseName, assembly);
                    // This is written only after the manager is fully built, so other threads
                    // never see a half-built one.
                    resourceMan = temp;
                }
                // Here resourceMan is always non-null, because either this call or an earlier one
                // has assigned it.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            // This returns null until a caller sets it. Null means "follow the thread's UI
            // culture" and does not mean invariant culture.
            get {
                return resourceCulture;
            }
            // The setter is static and unsynchronized. The new value takes effect for all threads
            // on their next lookup, and strings fetched earlier are not refreshed. To go back to
            // following each thread's CurrentUICulture, assign null.
            set {
                // Null is accepted on purpose, because GetString takes a null culture to mean the
                // current UI culture.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;All/selected::.
        /// </summary>
        public static string _AllSelected {
            get {
                // Each property passes its own name as the key, and the key must match the entry
                // in the text resources exactly, including case and the leading underscore. If no
                // culture in the fallback chain has the key, GetString returns null and does not
                // throw. A renamed key therefore shows up as blank text, not as an exception. In
                // this and the other texts, an ampersand before a letter marks that letter as the
                // keyboard access key in Windows Forms controls, and "&&" would show a literal
                // ampersand.
                return ResourceManager.GetString("_AllSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Close.
        /// </summary>
        public static string _Close {
            get {
                // Keys that start with an underscore hold the ampersand forms of texts whose plain
                // forms live under the same name without the underscore. For example, _Close holds
                // "&Close" for menus, while Close holds "Close" for captions.
                return ResourceManager.GetString("_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Copy.
        /// </summary>
        public static string _Copy {
            get {
                return ResourceManager.GetString("_Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Delete.
        /// </summary>
        public static string _Delete {
            get {
                return ResourceManager.GetString("_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D&amp;own.
        /// </summary>
        public static string _Down {
            get {
                // The access key here is "o" and not "D", so "D" can stay free for commands such
                // as _Delete on the same menu. Changing where the ampersand sits in a translation
                // can create duplicate access keys.
                return ResourceManager.GetString("_Down", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Edit.
        /// </summary>
        public static string _Edit {
            get {
                return ResourceManager.GetString("_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Export.
        /// </summary>
        public static string _Export {
            get {
                return ResourceManager.GetString("_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Find.
        /// </summary>
        public static string _Find {
            get {
                return ResourceManager.GetString("_Find", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Individually.
        /// </summary>
        public static string _Individually {
            get {
                return ResourceManager.GetString("_Individually", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Move.
        /// </summary>
        public static string _Move {
            get {
                return ResourceManager.GetString("_Move", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mo&amp;ve Down.
        /// </summary>
        public static string _MoveDown {
            get {
                // This text puts its access key on "v", while MoveDown below uses "D". They are
                // separate keys, and each one may be placed on a surface whose other access keys
                // differ.
                return ResourceManager.GetString("_MoveDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;New.
        /// </summary>
        public static string _New {
            get {
                return ResourceManager.GetString("_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Next.
        /// </summary>
        public static string _Next {
            get {
                return ResourceManager.GetString("_Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Open...
        /// </summary>
        public static string _Open {
            get {
                // The trailing ellipsis follows the common convention that the command opens a
                // dialog before it acts.
                return ResourceManager.GetString("_Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Print.
        /// </summary>
        public static string _Print {
            get {
                return ResourceManager.GetString("_Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re&amp;fresh.
        /// </summary>
        public static string _Refresh {
            get {
                return ResourceManager.GetString("_Refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Remove.
        /// </summary>
        public static string _Remove {
            get {
                return ResourceManager.GetString("_Remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Save.
        /// </summary>
        public static string _Save {
            get {
                return ResourceManager.GetString("_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save and C&amp;lose.
        /// </summary>
        public static string _SaveAndClose {
            get {
                return ResourceManager.GetString("_SaveAndClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Sort....
        /// </summary>
        public static string _Sort {
            get {
                // Same text as SortAltS. Both keys have to be kept in step in every culture,
                // because each one is looked up on its own.
                return ResourceManager.GetString("_Sort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to U&amp;p.
        /// </summary>
        public static string _Up {
            get {
                return ResourceManager.GetString("_Up", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update multiple selection...
        /// </summary>
        public static string _UpdateMultiple {
            get {
                // No ampersand appears in this text, so a control that shows it gets no access
                // key.
                return ResourceManager.GetString("_UpdateMultiple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to U&amp;pdate client type only.
        /// </summary>
        public static string _UpdateMultipleClientTypeOnly {
            get {
                return ResourceManager.GetString("_UpdateMultipleClientTypeOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        public static string Add {
            get {
                // The plain texts without an ampersand are meant for places where an access key is
                // not wanted, such as tooltips, grid cells or dialog titles.
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add as &amp;lable.
        /// </summary>
        public static string AddAsLable {
            get {
                // The key keeps the spelling "Lable", and the resource entry has to use that same
                // spelling. Correcting only one of the two makes the lookup return null.
                return ResourceManager.GetString("AddAsLable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add &amp;Column....
        /// </summary>
        public static string AddColumn {
            get {
                return ResourceManager.GetString("AddColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add &amp;Group.
        /// </summary>
        public static string AddGroup {
            get {
                return ResourceManager.GetString("AddGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Add &amp;Text....
        /// </summary>
        public static string AddHeader {
            get {
                // Two ampersands appear in this text. Windows Forms uses only the first single
                // ampersand as the access key and shows the second one as a literal underline
                // marker in some controls, so whether both appear depends on the control.
                return ResourceManager.GetString("AddHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add &amp;Page....
        /// </summary>
        public static string AddPage {
            get {
                return ResourceManager.GetString("AddPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A&amp;dd Pane.
        /// </summary>
        public static string AddPane {
            get {
                return ResourceManager.GetString("AddPane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add &amp;Link....
        /// </summary>
        public static string AddShortCut {
            get {
                return ResourceManager.GetString("AddShortCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        public static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;All.
        /// </summary>
        public static string AllHeader {
            get {
                return ResourceManager.GetString("AllHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Roles.
        /// </summary>
        public static string AllRolesFieldName {
            get {
                return ResourceManager.GetString("AllRolesFieldName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AND.
        /// </summary>
        public static string AND {
            get {
                // AND and OR are shown as text, so translating them only changes their display.
                // Any code that parses filter expressions has to compare against the key and not
                // this text.
                return ResourceManager.GetString("AND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Between.
        /// </summary>
        public static string Between {
            get {
                // Between, Contains, Like, the Is... texts and the comparison texts that follow
                // read as a set of filter operator labels. Translations should stay distinct from
                // one another, because a label a user picks may be matched back to its operator by
                // its text.
                return ResourceManager.GetString("Between", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Cancel.
        /// </summary>
        public static string CancelAltC {
            get {
                // The "Alt" plus letter suffix in a key names the intended access letter. The text
                // has to keep its ampersand on that letter, or the key name no longer describes
                // it.
                return ResourceManager.GetString("CancelAltC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Change Pane placement to:.
        /// </summary>
        public static string ChangePane {
            get {
                return ResourceManager.GetString("ChangePane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Children list.
        /// </summary>
        public static string ChildrenList {
            get {
                return ResourceManager.GetString("ChildrenList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click on the icon to change it &amp;=[unknown]another color.
        /// </summary>
        public static string Click {
            get {
                // The "&=" part must stay as it is in translations. It is kept exactly as written
                // and is not re-encoded here.
                return ResourceManager.GetString("Click", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Column S&amp;election....
        /// </summary>
        public static string ColumnS_election {
            get {
                return ResourceManager.GetString("ColumnS_election", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contains.
        /// </summary>
        public static string Contains {
            get {
                return ResourceManager.GetString("Contains", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created By.
        /// </summary>
        public static string CreatedBy {
            get {
                return ResourceManager.GetString("CreatedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created On.
        /// </summary>
        public static string CreatedOn {
            get {
                return ResourceManager.GetString("CreatedOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Current User&gt;.
        /// </summary>
        public static string CurrentUserConst {
            get {
                // The angle brackets are part of the text. They mark a placeholder value that
                // differs from any real user name.
                return ResourceManager.GetString("CurrentUserConst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut.
        /// </summary>
        public static string Cut {
            get {
                return ResourceManager.GetString("Cut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Today&gt;.
        /// </summary>
        public static string DateShortToday {
            get {
                // The angle brackets mark a placeholder value that differs from a literal date, in
                // the same way as CurrentUserConst.
                return ResourceManager.GetString("DateShortToday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete group.
        /// </summary>
        public static string DeleteGroup {
            get {
                return ResourceManager.GetString("DeleteGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Link.
        /// </summary>
        public static string DeleteShortcut {
            get {
                return ResourceManager.GetString("DeleteShortcut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microsoft Office Word.
        /// </summary>
        public static string DeleteTitle {
            get {
                // The key name and the shown text differ, so the text has to be changed in the
                // resource file. Renaming the property does not change it.
                return ResourceManager.GetString("DeleteTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Does Not Contain.
        /// </summary>
        public static string DoesntContain {
            get {
                return ResourceManager.GetString("DoesntContain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Does Not End With.
        /// </summary>
        public static string DoesntEndWith {
            get {
                return ResourceManager.GetString("DoesntEndWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Does Not Start With.
        /// </summary>
        public static string DoesntStartWith {
            get {
                return ResourceManager.GetString("DoesntStartWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Don&apos;t Delete.
        /// </summary>
        public static string DontDelete {
            get {
                // DontDelete and DontDeleteAltD hold the same text today, but they are separate
                // keys. A translation can give them different wording or access keys, so they
                // cannot be merged without checking every caller.
                return ResourceManager.GetString("DontDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Don&apos;t Delete.
        /// </summary>
        public static string DontDeleteAltD {
            get {
                return ResourceManager.GetString("DontDeleteAltD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Don&apos;t Remove.
        /// </summary>
        public static string DontRemove {
            get {
                return ResourceManager.GetString("DontRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Don&apos;t Remove.
        /// </summary>
        public static string DontRemoveAltD {
            get {
                return ResourceManager.GetString("DontRemoveAltD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Don&apos;t Save.
        /// </summary>
        public static string DontSave {
            get {
                return ResourceManager.GetString("DontSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Don&apos;t Save.
        /// </summary>
        public static string DontSaveAltD {
            get {
                return ResourceManager.GetString("DontSaveAltD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue.
        /// </summary>
        public static string DontSkipAltD {
            get {
                // The key says "DontSkip" but the text is "Continue". Callers get whatever the
                // resource holds, so the key name says nothing about the wording.
                return ResourceManager.GetString("DontSkipAltD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E&amp;xport.
        /// </summary>
        public static string E_xport {
            get {
                return ResourceManager.GetString("E_xport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Edit Text....
        /// </summary>
        public static string EditHeader {
            get {
                return ResourceManager.GetString("EditHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ema&amp;il.
        /// </summary>
        public static string EmailAltE {
            get {
                return ResourceManager.GetString("EmailAltE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E&amp;mail.
        /// </summary>
        public static string EmailAltM {
            get {
                return ResourceManager.GetString("EmailAltM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ends With.
        /// </summary>
        public static string EndsWith {
            get {
                return ResourceManager.GetString("EndsWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equals.
        /// </summary>
        public static string Equalsto {
            get {
                return ResourceManager.GetString("Equalsto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string ErrorCaption {
            get {
                return ResourceManager.GetString("ErrorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Excel Files (*.xls)|*.xls|Excel Files (*.csv)|*.csv.
        /// </summary>
        public static string ExcelFileCaption {
            get {
                // This is a file dialog filter. Description and pattern alternate and are
                // separated by "|", so the string must hold an even number of parts. FilterIndex 1
                // selects *.xls and 2 selects *.csv. Translators must keep the "|" separators and
                // the patterns as they are, or setting Filter throws ArgumentException.
                return ResourceManager.GetString("ExcelFileCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E&amp;xclude.
        /// </summary>
        public static string Exclude {
            get {
                return ResourceManager.GetString("Exclude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expor&amp;t.
        /// </summary>
        public static string Expor_t {
            get {
                return ResourceManager.GetString("Expor_t", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Export.
        /// </summary>
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Error.
        /// </summary>
        public static string ExportFileCaption {
            get {
                return ResourceManager.GetString("ExportFileCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string ExportGridCaption {
            get {
                // The shown text is the same as ErrorCaption, but this is a separate key and can
                // be translated on its own.
                return ResourceManager.GetString("ExportGridCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export to E&amp;xcel.
        /// </summary>
        public static string ExportToExcel {
            get {
                return ResourceManager.GetString("ExportToExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to False.
        /// </summary>
        public static string False {
            get {
                // True and False are display texts only. Parsing them back with bool.Parse works
                // only while a culture keeps the English words.
                return ResourceManager.GetString("False", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current letter:.
        /// </summary>
        public static string FindTextValues {
            get {
                // The key name does not describe the text. Wording changes belong in the resource
                // file, and the property name stays as it is.
                return ResourceManager.GetString("FindTextValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder.
        /// </summary>
        public static string Folder {
            get {
                return ResourceManager.GetString("Folder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Greater Than.
        /// </summary>
        public static string GreaterThan {
            get {
                return ResourceManager.GetString("GreaterThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Greater Than or Equal To.
        /// </summary>
        public static string GreaterThanOrEqualTo {
            get {
                return ResourceManager.GetString("GreaterThanOrEqualTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saved And Switched to Grid.
        /// </summary>
        public static string grid {
            get {
                // The text describes a save-then-switch action, while the key name is "grid".
                // Callers depend on the key name, so it must stay as it is.
                return ResourceManager.GetString("grid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Include.
        /// </summary>
        public static string Include {
            get {
                return ResourceManager.GetString("Include", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert keyword.
        /// </summary>
        public static string Insertkeyword {
            get {
                return ResourceManager.GetString("Insertkeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Blank.
        /// </summary>
        public static string IsBlank {
            get {
                return ResourceManager.GetString("IsBlank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Exactly.
        /// </summary>
        public static string IsExactly {
            get {
                return ResourceManager.GetString("IsExactly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Not Blank.
        /// </summary>
        public static string IsNotBlank {
            get {
                return ResourceManager.GetString("IsNotBlank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Less Than.
        /// </summary>
        public static string LessThan {
            get {
                return ResourceManager.GetString("LessThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Less Than or Equal To.
        /// </summary>
        public static string LessThanOrEqualTo {
            get {
                return ResourceManager.GetString("LessThanOrEqualTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Like.
        /// </summary>
        public static string Like {
            get {
                return ResourceManager.GetString("Like", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        public static string LocationLable {
            get {
                return ResourceManager.GetString("LocationLable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meets Attributes&quot;.
        /// </summary>
        public static string MeetsAttributes {
            get {
                // The trailing double quote is part of the stored text and is returned as is.
                return ResourceManager.GetString("MeetsAttributes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modified By.
        /// </summary>
        public static string ModifiedBy {
            get {
                return ResourceManager.GetString("ModifiedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modified On.
        /// </summary>
        public static string ModifiedOn {
            get {
                return ResourceManager.GetString("ModifiedOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move &amp;Up.
        /// </summary>
        public static string Move_Up {
            get {
                return ResourceManager.GetString("Move_Up", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move &amp;Down.
        /// </summary>
        public static string MoveDown {
            get {
                return ResourceManager.GetString("MoveDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move &amp;Left.
        /// </summary>
        public static string MoveLeft {
            get {
                return ResourceManager.GetString("MoveLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move &amp;Right.
        /// </summary>
        public static string MoveRight {
            get {
                return ResourceManager.GetString("MoveRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move &amp;Up.
        /// </summary>
        public static string MoveUp {
            get {
                return ResourceManager.GetString("MoveUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        public static string NA {
            get {
                return ResourceManager.GetString("NA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ne&amp;w.
        /// </summary>
        public static string Ne_w {
            get {
                return ResourceManager.GetString("Ne_w", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Folder.
        /// </summary>
        public static string NewFolder {
            get {
                return ResourceManager.GetString("NewFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;No.
        /// </summary>
        public static string NoAltN {
            get {
                return ResourceManager.GetString("NoAltN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Change.
        /// </summary>
        public static string NoChange {
            get {
                return ResourceManager.GetString("NoChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No error.
        /// </summary>
        public static string Noerror {
            get {
                return ResourceManager.GetString("Noerror", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No selection.
        /// </summary>
        public static string NoSelection {
            get {
                return ResourceManager.GetString("NoSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No selection.
        /// </summary>
        public static string NoSelectionUpper {
            get {
                // Despite the "Upper" in the key, the text is in sentence case. Nothing in this
                // class changes its case.
                return ResourceManager.GetString("NoSelectionUpper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Equal To.
        /// </summary>
        public static string NotEqualTo {
            get {
                return ResourceManager.GetString("NotEqualTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Office Filter.
        /// </summary>
        public static string OfficeFilterHeader {
            get {
                return ResourceManager.GetString("OfficeFilterHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;OK.
        /// </summary>
        public static string OkAltO {
            get {
                return ResourceManager.GetString("OkAltO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string OKInCaps {
            get {
                return ResourceManager.GetString("OKInCaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OR.
        /// </summary>
        public static string OR {
            get {
                return ResourceManager.GetString("OR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Owner.
        /// </summary>
        public static string OwnerLable {
            get {
                return ResourceManager.GetString("OwnerLable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste.
        /// </summary>
        public static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pre&amp;vious.
        /// </summary>
        public static string Pre_vious {
            get {
                return ResourceManager.GetString("Pre_vious", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microsoft Office Word.
        /// </summary>
        public static string PreviewTitle {
            get {
                // The key name and the text differ here too, as in DeleteTitle. The two keys are
                // looked up separately.
                return ResourceManager.GetString("PreviewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        public static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Print.
        /// </summary>
        public static string PrintAltT {
            get {
                return ResourceManager.GetString("PrintAltT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printer Error.
        /// </summary>
        public static string PrinterErrorTitle {
            get {
                return ResourceManager.GetString("PrinterErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print Preview.
        /// </summary>
        public static string PrintPreview {
            get {
                return ResourceManager.GetString("PrintPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized product name.
        /// </summary>
        public static string ProSystemfx {
            get {
                // The product name is kept as a resource so that it can differ by culture or
                // build. Callers should read it here and not hard-code it.
                return ResourceManager.GetString("ProSystemfx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} of {1}.
        /// </summary>
        public static string RecordCount {
            get {
                // This is a composite format string for string.Format with two arguments. For
                // example, string.Format(RecordCount, 3, 10) gives "3 of 10". A translation must
                // keep both {0} and {1}, or the numbers it refers to disappear from the output.
                // Braces that are not placeholders must be doubled, or Format throws
                // FormatException.
                return ResourceManager.GetString("RecordCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re&amp;fresh Pane.
        /// </summary>
        public static string RefreshPane {
            get {
                return ResourceManager.GetString("RefreshPane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        public static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove &amp;Column.
        /// </summary>
        public static string RemoveColumn {
            get {
                return ResourceManager.GetString("RemoveColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove P&amp;age....
        /// </summary>
        public static string RemovePage {
            get {
                return ResourceManager.GetString("RemovePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Remove Pane.
        /// </summary>
        public static string RemovePane {
            get {
                return ResourceManager.GetString("RemovePane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename.
        /// </summary>
        public static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename group.
        /// </summary>
        public static string RenameGroup {
            get {
                return ResourceManager.GetString("RenameGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename P&amp;age.
        /// </summary>
        public static string RenamePage {
            get {
                return ResourceManager.GetString("RenamePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename Link.
        /// </summary>
        public static string RenameShortcut {
            get {
                return ResourceManager.GetString("RenameShortcut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset.
        /// </summary>
        public static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S&amp;elect Columns....
        /// </summary>
        public static string S_electColumns {
            get {
                return ResourceManager.GetString("S_electColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sa&amp;ve.
        /// </summary>
        public static string Sa_ve {
            get {
                return ResourceManager.GetString("Sa_ve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save and Ne&amp;w.
        /// </summary>
        public static string Save_New {
            get {
                return ResourceManager.GetString("Save_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save and C&amp;lose.
        /// </summary>
        public static string SaveAnd_Close {
            get {
                return ResourceManager.GetString("SaveAnd_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save and Ne&amp;w.
        /// </summary>
        public static string SaveAnd_New {
            get {
                return ResourceManager.GetString("SaveAnd_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save and Ne&amp;xt.
        /// </summary>
        public static string SaveAnd_Next {
            get {
                return ResourceManager.GetString("SaveAnd_Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save and Pre&amp;vious.
        /// </summary>
        public static string SaveAnd_Previous {
            get {
                return ResourceManager.GetString("SaveAnd_Previous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Close.
        /// </summary>
        public static string SaveAndCloseAltV {
            get {
                // The key says "SaveAndClose" but the text reads "&Close". The caller gets the
                // stored text, whatever the key suggests.
                return ResourceManager.GetString("SaveAndCloseAltV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save and Pre&amp;vious.
        /// </summary>
        public static string SaveAndPre_vious {
            get {
                return ResourceManager.GetString("SaveAndPre_vious", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Anyway.
        /// </summary>
        public static string SaveAnyway {
            get {
                return ResourceManager.GetString("SaveAnyway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save As....
        /// </summary>
        public static string SaveAs {
            get {
                return ResourceManager.GetString("SaveAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save &amp;As.
        /// </summary>
        public static string SaveAsAltS {
            get {
                return ResourceManager.GetString("SaveAsAltS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save and Continue.
        /// </summary>
        public static string SaveAsAltV {
            get {
                // The key says "SaveAs" but the text reads "Save and Continue", with no access
                // key. Callers bind to the key, so this must stay as it is.
                return ResourceManager.GetString("SaveAsAltV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select All.
        /// </summary>
        public static string Select_All {
            get {
                return ResourceManager.GetString("Select_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Al&amp;l.
        /// </summary>
        public static string SelectAl_l {
            get {
                return ResourceManager.GetString("SelectAl_l", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected All.
        /// </summary>
        public static string SelectAll {
            get {
                // "Select All" and "Selected All" sit under the similar keys Select_All and
                // SelectAll. Check which key a caller uses before changing either one.
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Cancel.
        /// </summary>
        public static string SelectAllAltC {
            get {
                // The key name starts with "SelectAll", but the text is the cancel caption, the
                // same as CancelAltC.
                return ResourceManager.GetString("SelectAllAltC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send To &amp;Desktop.
        /// </summary>
        public static string SendToDesktop {
            get {
                return ResourceManager.GetString("SendToDesktop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S&amp;end To Link.
        /// </summary>
        public static string SendToShortcuts {
            get {
                return ResourceManager.GetString("SendToShortcuts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set As Default Sort&amp;/Find Column.
        /// </summary>
        public static string SetAsFindColumn {
            get {
                return ResourceManager.GetString("SetAsFindColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shared View.
        /// </summary>
        public static string SharedView {
            get {
                return ResourceManager.GetString("SharedView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show rows with heading:.
        /// </summary>
        public static string ShowRowsHeading {
            get {
                return ResourceManager.GetString("ShowRowsHeading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S&amp;kip.
        /// </summary>
        public static string SkipAltS {
            get {
                return ResourceManager.GetString("SkipAltS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort.
        /// </summary>
        public static string Sort {
            get {
                return ResourceManager.GetString("Sort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Ascending.
        /// </summary>
        public static string Sort_Ascending {
            get {
                return ResourceManager.GetString("Sort_Ascending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Descending.
        /// </summary>
        public static string Sort_Descending {
            get {
                return ResourceManager.GetString("Sort_Descending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set As &amp;Default Sort Column.
        /// </summary>
        public static string SortAltO {
            get {
                return ResourceManager.GetString("SortAltO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set As Default Search Co&amp;lumn.
        /// </summary>
        public static string SortAltR {
            get {
                return ResourceManager.GetString("SortAltR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Sort....
        /// </summary>
        public static string SortAltS {
            get {
                return ResourceManager.GetString("SortAltS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starts With.
        /// </summary>
        public static string StartsWith {
            get {
                return ResourceManager.GetString("StartsWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string StatusFilterHeader {
            get {
                return ResourceManager.GetString("StatusFilterHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to True.
        /// </summary>
        public static string True {
            get {
                return ResourceManager.GetString("True", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleted.
        /// </summary>
        public static string UnassignTitle {
            get {
                // The key says "Unassign" while the text reads "Deleted". Only the resource entry
                // decides what is shown.
                return ResourceManager.GetString("UnassignTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update.
        /// </summary>
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        public static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Yes.
        /// </summary>
        public static string YesAltY {
            get {
                return ResourceManager.GetString("YesAltY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active references.
        /// </summary>
        public static string ActiveReferences {
            get {
                return ResourceManager.GetString("ActiveReferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Historical references.
        /// </summary>
        public static string HistoricalReferences {
            get {
                return ResourceManager.GetString("HistoricalReferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All No Change.
        /// </summary>
        public static string UpdateMultipleAllNoChange {
            get {
                return ResourceManager.GetString("UpdateMultipleAllNoChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change DisplayAs selection....
        /// </summary>
        public static string ChangeDASelect {
            get {
                return ResourceManager.GetString("ChangeDASelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Commands Not in the Ribbon.
        /// </summary>
        public static string CommandsNotInRibbon {
            get {
                return ResourceManager.GetString("CommandsNotInRibbon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Commands.
        /// </summary>
        public static string AllCommands {
            get {
                return ResourceManager.GetString("AllCommands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop.
        /// </summary>
        public static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try Again.
        /// </summary>
        public static string TryAgain {
            get {
                return ResourceManager.GetString("TryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit.
        /// </summary>
        public static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Change (All formatting will be removed).
        /// </summary>
        public static string FormattedNoChange {
            get {
                // The wording in parentheses warns that formatting is dropped. Translations should
                // keep that warning, because the text is the only notice the user gets.
                return ResourceManager.GetString("FormattedNoChange", resourceCulture);
            }
        }
        
        /// <summary>
        /// This name is read in the ResourceManager getter. Static field initializers run before
        /// any static member of the class is first used, so it is always set by then, even though
        /// it is declared at the end of the class. It must match CommonUIStringsResourceBaseName in
        /// ResourceManagerConstants.
        /// </summary>
        private static string resourceBaseName = "Melrilix.Pfx.UI.Text.TextResources";
        
        /// <summary>
        /// This is a simple assembly name, with no version or public key token. Which copy gets
        /// loaded follows the normal probing rules for the application. It must match
        /// CommonUIStringsResourceAssemblyName in ResourceManagerConstants.
        /// </summary>
        private static string resourceAssembly = "Melrilix.Pfx.UI.Text";
    }
}
