/*
 * Tests build programs of web request actions and run them against endpoints on the loopback
 * address: an HttpListener that echoes each request, a port with no listener, and a TcpListener
 * that accepts connections but never replies. The static helpers each append one action to a
 * program and set its fields by name, so the order of helper calls is the order of the actions.
 * RunUntilFinished then advances frames until the program ends, and the assertions read the output
 * variables the actions wrote. Each test stops its listeners in a finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace GameFlow.Tests
{
	/// <summary>Web requests sent by programs to a small HTTP server on this machine.</summary>
	public class WebRequestTests : TestHost
	{
		/// <summary>
		/// Binding to port 0 lets the system choose an unused port; the port is read from the bound
		/// endpoint and the probe is stopped so the port can be used by the caller.
		/// </summary>
		private static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>
		/// The content type is always JSON, which is why the echoed POST carries application/json;
		/// data stays null for a request without a body.
		/// </summary>
		private static void Create(Program program, string url, WebRequest.Method method, Variable output, Variable data = null)
		{
			CreateWebRequest create = program.AddAction<CreateWebRequest>();
			Set(create, "_url", url);
			Set(create, "_method", method);
			Set(create, "_data", data);
			Set(create, "_contentType", CreateWebRequest.ContentType.JSON);
			Set(create, "_output", output);
		}

		/// <summary>
		/// Passing wait as false lets the program move on while the request is still pending, as
		/// the cancellation test needs.
		/// </summary>
		private static void Send(Program program, Variable request, SendWebRequest.ResponseType response, Variable output, bool wait = true)
		{
			SendWebRequest send = program.AddAction<SendWebRequest>();
			Set(send, "_requestVar", request);
			Set(send, "_await", wait);
			Set(send, "_responseType", response);
			Set(send, "_output", output);
		}

		private static void Ask(Program program, Variable request, WebRequestCondition.Comparison comparison, Variable output)
		{
			// The value Set returns is used as the target of the next Set, so one chain adds a
			// condition and sets both its request and its comparison.
			EvaluateConditions evaluate = Set(program.AddAction<EvaluateConditions>(), "_output", output);
			Set(Set(evaluate.AddCondition<WebRequestCondition>(), "_requestVar", request), "_comparison", comparison);
		}

		private static void Read(Program program, Variable request, GetWebRequestProperty.Property property, Variable output)
		{
			GetWebRequestProperty get = program.AddAction<GetWebRequestProperty>();
			Set(get, "_sourceVar", request);
			Set(get, "_property", property);
			Set(get, "_output", output);
		}

		/// <summary>Frames paced in real time until the program finishes, at most 10 s.</summary>
		private static void RunUntilFinished(Program program)
		{
			Start(1);
			var clock = Stopwatch.StartNew();
			// Three limits apply: finished, 2000 frames or 10000 ms; with 5 ms of sleep per frame,
			// 2000 frames need at least 10 s, so the clock usually ends the loop first.
			for (int frame = 0; !program.finished && frame < 2000 && clock.ElapsedMilliseconds < 10000; frame++)
			{
				Thread.Sleep(5);
				Engine.Frame();
			}
			Assert.True(program.finished);
		}

		[Fact]
		public void ProgramSendsAGetAndAPostToALocalServerAndReadsTheResponses()
		{
			int port = FreePort();
			string root = "http://127.0.0.1:" + port + "/";
			var server = new HttpListener();
			server.Prefixes.Add(root);
			server.Start();
			// GetContext blocks until a request arrives; once server.Stop runs in the finally
			// block it throws, and the catch ends the loop.
			Task serving = Task.Run(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext context = server.GetContext();
						string body = new StreamReader(context.Request.InputStream).ReadToEnd();
						// An empty body gives only method and path, as in "GET /hello"; a body
						// adds the content type and the body, as in "POST /scores application/json
						// {\"score\":7}".
						string answer = context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath
							+ (body != "" ? " " + context.Request.ContentType + " " + body : "");
						byte[] bytes = System.Text.Encoding.UTF8.GetBytes(answer);
						context.Response.OutputStream.Write(bytes, 0, bytes.Length);
						context.Response.Close();
					}
				}
				catch (Exception) { }  // the listener stopped
			});
			try
			{
				GameϜlow gameFlow = NewGameFlow();
				Variable get = NewVariable(gameFlow, typeof(WebRequest));
				Variable post = NewVariable(gameFlow, typeof(WebRequest));
				Variable data = NewVariable(gameFlow, typeof(string));
				data.SetValue("{\"score\":7}");
				Variable getText = NewVariable(gameFlow, typeof(string));
				Variable postText = NewVariable(gameFlow, typeof(string));
				Variable successful = NewVariable(gameFlow, typeof(bool));
				Variable length = NewVariable(gameFlow, typeof(int));
				Variable method = NewVariable(gameFlow, typeof(WebRequest.Method));
				OnStart program = gameFlow.AddBlock<OnStart>();
				// Both requests are created before either is sent, so the program holds two
				// independent requests.
				Create(program, root + "hello", WebRequest.Method.GET, get);
				Create(program, root + "scores", WebRequest.Method.POST, post, data);
				Send(program, get, SendWebRequest.ResponseType.Text, getText);
				Send(program, post, SendWebRequest.ResponseType.Text, postText);
				Ask(program, get, WebRequestCondition.Comparison.IsSuccessful, successful);
				Read(program, post, GetWebRequestProperty.Property.ResponseLength, length);
				Read(program, post, GetWebRequestProperty.Property.Method, method);

				RunUntilFinished(program);

				Assert.Equal("GET /hello", getText.stringValue);
				Assert.Equal("POST /scores application/json {\"score\":7}", postText.stringValue);
				Assert.True(successful.boolValue);
				// The answer is ASCII, so its UTF-8 byte count equals its character count, and the
				// response length matches the string length.
				Assert.Equal(postText.stringValue.Length, length.intValue);
				Assert.Equal(WebRequest.Method.POST, (WebRequest.Method)method.enumValue);
			}
			finally
			{
				server.Stop();
				// Waits at most 5 s for the serving task to leave its loop.
				serving.Wait(5000);
			}
		}

		[Fact]
		public void ARequestToAClosedPortFailsWithAnErrorAndACancelledOneReportsCancelled()
		{
			var silent = new TcpListener(IPAddress.Loopback, 0);   // takes the connection, never answers
			silent.Start();
			try
			{
				// Nothing listens on this port, so the connection fails and the Error response
				// type yields a non-empty message.
				string closed = "http://127.0.0.1:" + FreePort() + "/";
				string unanswered = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/";
				GameϜlow gameFlow = NewGameFlow();
				Variable failing = NewVariable(gameFlow, typeof(WebRequest));
				Variable cancelled = NewVariable(gameFlow, typeof(WebRequest));
				Variable error = NewVariable(gameFlow, typeof(string));
				Variable failed = NewVariable(gameFlow, typeof(bool));
				Variable inProgress = NewVariable(gameFlow, typeof(bool));
				Variable isCancelled = NewVariable(gameFlow, typeof(bool));
				Variable isDone = NewVariable(gameFlow, typeof(bool));
				OnStart program = gameFlow.AddBlock<OnStart>();
				Create(program, closed, WebRequest.Method.GET, failing);
				Send(program, failing, SendWebRequest.ResponseType.Error, error);
				Ask(program, failing, WebRequestCondition.Comparison.IsNotSuccessful, failed);
				Create(program, unanswered, WebRequest.Method.GET, cancelled);
				// Since the silent listener never replies, the request is still running when the
				// next condition checks it.
				Send(program, cancelled, SendWebRequest.ResponseType.Success, null, false);
				Ask(program, cancelled, WebRequestCondition.Comparison.IsInProgress, inProgress);
				// Cancelling the pending request is what makes the later IsCancelled and IsDone
				// checks come out true.
				Set(program.AddAction<CancelWebRequest>(), "_requestVar", cancelled);
				Ask(program, cancelled, WebRequestCondition.Comparison.IsCancelled, isCancelled);
				Read(program, cancelled, GetWebRequestProperty.Property.IsDone, isDone);

				RunUntilFinished(program);

				Assert.False(string.IsNullOrEmpty(error.stringValue));
				Assert.True(failed.boolValue);
				Assert.True(inProgress.boolValue);
				Assert.True(isCancelled.boolValue);
				Assert.True(isDone.boolValue);
			}
			finally
			{
				silent.Stop();
			}
		}
	}
}
