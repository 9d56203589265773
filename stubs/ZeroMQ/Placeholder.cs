namespace ZeroMQ { }
