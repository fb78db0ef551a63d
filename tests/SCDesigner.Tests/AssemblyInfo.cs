// Windows Forms under Mono is not safe for forms shown from several test threads at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
