namespace Aml.Editor.IPC
{
    using System.Text.Json;
    using System.Text.Json.Serialization;

    // Commands to the Editor

    /// <summary>The commands available to AMLEditor.</summary>
    public enum EditorComandEnum
    {
        /// <summary>Executes the command: Select in Hierarchy Tree and expand the tree to this item.</summary>
        ExpandByPathCommand,

        /// <summary>Executes the command: Select in Hierarchy Tree and expand the tree to this item by its GID.</summary>
        ExpandByIDCommand,

        /// <summary>Executes the command: Select in Hierarchy Tree by the given path.</summary>
        SelectByPathCommand,

        /// <summary>Executes the command: Select in Hierarchy Tree by its GID.</summary>
        SelectByIdCommand,

        /// <summary>Executes the command: Open Document in local context.</summary>
        OpenDocumentCommand,

        /// <summary>Executes the command: Set the active hierarchy.</summary>
        SetActiveHierarchyCommand,

        /// <summary>Set the mode how the editor handle file change events.</summary>
        LoadChangedFilesAlways
    }

    /// <summary>A container for editor commands.</summary>
    public class EditorCommand
    {
        /// <summary>Initializes a new instance of the <see cref="EditorCommand"/> class.</summary>
        /// <param name="commandType">The command to execute by AMLEditor.</param>
        /// <param name="arguments">The start arguments of the command.</param>
        public EditorCommand(EditorComandEnum commandType, string arguments)
        {
            this.CommandType = commandType;
            this.Arguments = arguments;
        }

        /// <summary>Gets or sets the command type, which is defined in <see cref="EditorComandEnum"/> enumeration.</summary>
        /// <value>The name or id of the command.</value>
        public EditorComandEnum CommandType { get; set; }

        /// <summary>
        /// Gets or sets the command arguments. In case of multiple arguments, spaces are allowed as concatenator.
        /// </summary>
        /// <value>The command arguments.</value>
        public string Arguments { get; set; }

        /// <summary>Returns a string that represents the current editor Command.</summary>
        public override string ToString()
        {
            // This is a readable form such as "SelectByPathCommand: a/b". It uses the enum name,
            // while the JSON form depends on the serializer.
            return $"{this.CommandType}: {this.Arguments}";
        }
    }

    /// <summary>A Response message from AMLEditor.</summary>
    public class ResponseMessage
    {
        /// <summary>Gets the command, which was requested by <see cref="EditorCommand">.</see>
        /// If the request came not from <see cref="EditorCommand"/>, this value is not available.
        /// </summary>
        [JsonInclude]
        public EditorCommand Command { get; internal set; }

        /// <summary>Gets a value indicating whether the command / message was successful.</summary>
        /// <value>
        ///   <c>true</c> if successful; otherwise, <c>false</c>.</value>
        [JsonInclude]
        public bool Success { get; internal set; }

        /// <summary>If <see cref="Success"/> is <c>false</c>, this property has the cause message.</summary>
        /// <value>The error message.</value>
        [JsonInclude]
        public string ErrorMessage { get; internal set; }

        /// <summary>Returns the Json representation of this instance.</summary>
        /// <returns>A compact json string, that represents this instance.</returns>
        public override string ToString()
        {
            // JsonInclude lets the serializer use the internal setters, so Create can fill these
            // properties from the editor's JSON. Without it, deserialization would leave them at
            // their defaults.
            return JsonSerializer.Serialize(this);
        }

        /// <summary>Gets the result as string.</summary>
        /// <value>The result of the message. If not success, it has the errorMessage.</value>
        public string Result => this.Success ? "Success" : $"Error: {this.ErrorMessage}";

        /// <summary>Creates an instance of a json string.</summary>
        /// <param name="jsonString">The json string.</param>
        /// <returns>The instance of <see cref="ResponseMessage"/>.</returns>
        internal static ResponseMessage Create(string jsonString)
        {
            // Invalid JSON throws JsonException, and the literal "null" returns null. A throw
            // inside the reader thread ends that thread without the disconnect callback.
            return JsonSerializer.Deserialize<ResponseMessage>(jsonString);
        }
    }

    /// <summary>A message to the AMLEditor.</summary>
    public class SendMessage
    {
        /// <summary>Initializes a new instance of the <see cref="SendMessage"/> class.</summary>
        /// <param name="commandType">The command to execute by AMLEditor.</param>
        /// <param name="argument">The start argumentlist of the command.</param>
        public SendMessage(EditorComandEnum commandType, string argument)
        {
            this.Command = new EditorCommand(commandType, argument);
        }

        /// <summary>
        /// This parameterless constructor is what System.Text.Json uses when Create deserializes,
        /// and it is also used for notes, where Command stays null.
        /// </summary>
        public SendMessage()
        {
        }

        /// <summary>Gets the command, which should be execute by this client.</summary>
        /// <value>The command to execute.</value>
        [JsonInclude]
        public EditorCommand Command { get; internal set; }

        /// <summary>Returns the Json representation of this instance.</summary>
        /// <returns>A compact json string, that represents this instance.</returns>
        public override string ToString()
        {
            // Without a JsonStringEnumConverter, System.Text.Json writes CommandType as its
            // numeric value. The enum member order must therefore stay in step with the editor,
            // and new members belong at the end.
            return JsonSerializer.Serialize(this);
        }

        /// <summary>Gets the note. </summary>
        /// <value>The note.</value>
        [JsonInclude]
        public string Note { get; internal set; }

        /// <summary>Creates an instance of a json string.</summary>
        /// <param name="jsonString">The json string.</param>
        /// <returns>The instance of <see cref="SendMessage"/>.</returns>
        internal static SendMessage Create(string jsonString)
        {
            // Exactly one of Command or Note is expected to be set. Either may be null after
            // deserialization when the JSON omits it.
            return JsonSerializer.Deserialize<SendMessage>(jsonString);
        }
    }
}
