// Stands in for the app's web service (http://www.videoapp.example/api/), which can't be had here.
// Start: dotnet run --project stubs/Api -- --urls http://127.0.0.1:8090   (then http_proxy=http://127.0.0.1:8090)
VideoApi.ApiServer.Build(args).Run();
