namespace lblprt
{
}
