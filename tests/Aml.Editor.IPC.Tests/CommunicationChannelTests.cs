/*
 * Tests the editor side of CommunicationChannel over two anonymous pipes that the test creates and
 * drives in place of the program. The client handles of both pipes are joined with ":::" into the
 * string that ConnectToPipe takes. The test writes lines into one pipe and reads the editor's
 * replies from the other. Messages reach the callback passed to ConnectToPipe, and the disconnect
 * callback sets an event. Each wait is bounded to five seconds, so a hang fails the test instead
 * of blocking the run.
 */
using System.Collections.Concurrent;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Aml.Editor.IPC.Tests
{
    public class CommunicationChannelTests
    {
        // The program side of the pair is played here with the message classes: under Mono the
        // launched editor cannot inherit the pipe handles and WaitForPipeDrain is not supported.
        [Fact]
        public async Task EditorSideReadsCommandsAndNotesAfterSyncAndEchoesResponsesUntilClosed()
        {
            using (var toEditor = new AnonymousPipeServerStream(PipeDirection.Out))
            using (var fromEditor = new AnonymousPipeServerStream(PipeDirection.In))
            {
                // Filled by the message callback and drained with TryTake and a timeout, so the
                // test thread blocks until each message arrives without polling.
                var received = new BlockingCollection<SendMessage>();
                var disconnected = new ManualResetEventSlim();
                var editor = new CommunicationChannel("test");
                // The first handle is the pipe the editor reads from and the second the one it
                // writes to; swapping them would pair each end with the wrong direction.
                editor.ConnectToPipe(
                    $"{toEditor.GetClientHandleAsString()}:::{fromEditor.GetClientHandleAsString()}",
                    message =>
                    {
                        received.Add(message);
                        // Only commands get a response; notes are just recorded, which is why
                        // exactly one line is expected back on fromEditor.
                        if (message.Command != null)
                            editor.SendResponse(new ResponseMessage { Command = message.Command, Success = true });
                    },
                    disconnected.Set);

                // AutoFlush pushes each line into the pipe at once; without it the lines would sit
                // in the writer's buffer and the editor side would wait until the timeout.
                var program = new StreamWriter(toEditor) { AutoFlush = true };
                // This note comes before the SYNC marker, and the test expects it to be dropped:
                // the first message taken below is the command.
                program.WriteLine("{\"Note\":\"before the marker\"}");
                program.WriteLine("SYNC");
                // WriteLine(object) writes the message's ToString text, which the editor side
                // parses back into Command and Arguments, as the asserts below check.
                program.WriteLine(new SendMessage(EditorComandEnum.SelectByPathCommand, "Plant/Line 1"));
                program.WriteLine(new SendMessage { Note = "saved" });

                Assert.True(received.TryTake(out var command, 5000));
                Assert.Equal(EditorComandEnum.SelectByPathCommand, command.Command.CommandType);
                Assert.Equal("Plant/Line 1", command.Command.Arguments);
                // ReadLine on a pipe has no timeout of its own, so the read runs on a pool thread
                // and is raced against a five-second delay; Assert.Same fails if the delay wins.
                var line = Task.Run(() => new StreamReader(fromEditor).ReadLine());
                Assert.Same(line, await Task.WhenAny(line, Task.Delay(5000)));
                var response = ResponseMessage.Create(await line);
                Assert.Equal("Success", response.Result);
                Assert.Equal("Plant/Line 1", response.Command.Arguments);
                // The note written after the command arrives second, with a null Command, so it
                // got no response.
                Assert.True(received.TryTake(out var note, 5000));
                Assert.Equal("saved", note.Note);
                Assert.Null(note.Command);

                // The editor's Close and the disposal of the program's writing end both come
                // before the wait, which expects the disconnect callback and IsConnected false
                // afterwards.
                editor.Close();
                toEditor.Dispose();
                Assert.True(disconnected.Wait(5000));
                Assert.False(editor.IsConnected);
            }
        }

        [Fact]
        public void EditorSideDisconnectsWhenTheProgramClosesItsPipeBeforeSync()
        {
            using (var toEditor = new AnonymousPipeServerStream(PipeDirection.Out))
            using (var fromEditor = new AnonymousPipeServerStream(PipeDirection.In))
            {
                var disconnected = new ManualResetEventSlim();
                var editor = new CommunicationChannel("test");
                editor.ConnectToPipe($"{toEditor.GetClientHandleAsString()}:::{fromEditor.GetClientHandleAsString()}", message => { }, disconnected.Set);

                // Only a note is sent before the pipe closes, so SYNC is never seen; the test
                // expects the end of the stream alone to trigger the disconnect callback.
                new StreamWriter(toEditor) { AutoFlush = true }.WriteLine("{\"Note\":\"before the marker\"}");
                toEditor.Dispose();

                Assert.True(disconnected.Wait(5000));
                Assert.False(editor.IsConnected);
            }
        }

        [Fact]
        public void LaunchWithoutInstalledEditorSetsErrorMessage()
        {
            // This constructor overload tries to start the editor; where none is installed the
            // test expects no exception, IsConnected false and a fixed ErrorMessage.
            var channel = new CommunicationChannel("test", null, response => { }, () => { });

            Assert.False(channel.IsConnected);
            Assert.Equal("AMLEditor.exe not installed", channel.ErrorMessage);
        }
    }
}
