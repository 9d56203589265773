class PlatformServerPlaceholder { static void Main() { } }
