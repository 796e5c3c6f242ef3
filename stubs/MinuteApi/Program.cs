// Stand-in for the app's web API and its sign-in token service: starts the server that Server.Build sets up.
MinuteApi.Server.Build(args).Run();
